/*
 * Draws an immediate-mode GUI save and load menu for the files in SaveSystemV1.saveDirectory.
 * OnEnable rebuilds the file lists and picks a reference resolution. Each OnGUI scales that layout
 * to the screen, draws the load page (page 2) or the save page (page 3), and overlays a confirm
 * box while a delete, load or replace is pending. List buttons only record the chosen file in
 * tempFile and tempFileName and raise a confirm flag. The file work happens on the confirm button,
 * and a delete or replace then rebuilds the lists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using System.Linq;

public class menuSystemHome : MonoBehaviour
{
	/// <summary>
	/// One row per .sav file: its name plus its last-write date and time as short strings in the
	/// current culture.
	/// </summary>
	class SaveFile
	{
		public string fileName;
		public string date;
		public string time;
	}
	
	/// <summary>
	/// Name typed on the save page; Save filters it to letters, digits, spaces and '!'.
	/// </summary>
	private string newsavestring = "New Save";
	private string tempFile;
	private string tempFileName;
	private bool Delconfirm = false;
	private bool Loadconfirm = false;
	private bool Saveconfirm = false;
	/// <summary>
	/// 2 draws the load list and 3 the save list; any other value draws only the confirm boxes and
	/// Back.
	/// </summary>
	private int page = 2;
	public GUISkin MenuSkin;
	private List<SaveFile> loadFilesList = new List<SaveFile>();
	private List<SaveFile> saveFilesList = new List<SaveFile>();
	private Vector2 scrollPosition;
	public bool MenuMode = false;
	public Texture2D mouse;
	private float origWidth;
	private float origHeight;
	private Vector3 scale;
	private Matrix4x4 svMat;
	
	void OnEnable()
	{	
		BuildFileLists();
		
		// Above 768 pixels tall, the reference size is half the screen, so the GUI is drawn at
		// double size; e.g. 1920x1080 gives a 960x540 layout at scale 2.
		if(Screen.height > 768)
		{
			origWidth=Screen.width/2;
			origHeight=Screen.height/2;
		} else 
		{
			origWidth=Screen.width;
			origHeight=Screen.height;
		}
	}
	
	void BuildFileLists()
	{
		DirectoryInfo info = new DirectoryInfo(SaveSystemV1.saveDirectory);
		// Sorted newest first before filtering, so both lists put recent saves on top; GetFiles
		// throws if the directory does not exist.
		FileInfo[] sortedFiles = info.GetFiles().OrderByDescending(f => f.LastWriteTime).ToArray(); //sort by last date modified
		loadFilesList.Clear();
		foreach (FileInfo f in sortedFiles)
		{
			if(f.Extension == ".sav")
			{
				SaveFile newSave = new SaveFile();
				newSave.fileName = f.Name;
				newSave.date = f.LastWriteTime.ToShortDateString();
				newSave.time = f.LastWriteTime.ToShortTimeString();
				loadFilesList.Add(newSave);
			}
		}
		
		saveFilesList.Clear();
		//don't show "AutoSave" in the save screen
		foreach (FileInfo f in sortedFiles)
		{
			if(f.Extension == ".sav" && !f.Name.StartsWith("AutoSave"))
			{
				SaveFile newSave = new SaveFile();
				newSave.fileName = f.Name;
				newSave.date = f.LastWriteTime.ToShortDateString();
				newSave.time = f.LastWriteTime.ToShortTimeString();
				saveFilesList.Add(newSave);
			}
		}
	}
	
	void ScaleRes()
	{
		// Current screen over the enable-time reference size; below 768 pixels this stays 1 unless
		// the window is resized while enabled.
		scale.x = Screen.width/origWidth;
		scale.y = Screen.height/origHeight;
		scale.z = 1;
		// The old matrix is kept so EndScaleRes can restore it; the two calls must bracket all
		// scaled drawing.
		svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
	}
	
	void EndScaleRes()
	{
		GUI.matrix = svMat;
	}
	
	void OnGUI()
	{
		ScaleRes();
		GUI.skin = MenuSkin;
		GUILayout.BeginArea(Rect.MinMaxRect(0,0,origWidth,origHeight));
		GUILayout.BeginVertical("","Bakdrop");
		if (page == 2)
		{
			// While a confirm is pending the list is hidden, so only the confirm box takes clicks.
			if(!Delconfirm && !Loadconfirm)
				Load();
		}
		else if(page == 3)
		{
			if(!Saveconfirm && !Delconfirm)
				Save();
		}			
		
		if(Delconfirm)
		{
			DeleteConfirm();
		}
		
		if(Loadconfirm)
		{
			LoadConfirm();
		}
		
		if(Saveconfirm)
		{
			SaveConfirm();
		}
		
		GUILayout.EndVertical();
		
		if(GUILayout.Button("<-- Back.", "selectiontext"))
		{
			ToggleMode();
		}
		
		GUILayout.EndArea();
		EndScaleRes();
		// Drawn after the matrix is restored, so the cursor stays 48 pixels at any scale; mobile
		// skips it.
		if(GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile)
		{
			Vector2 mousePos = GUIUtility.ScreenToGUIPoint(Event.current.mousePosition);
			GUI.DrawTexture(new Rect(mousePos.x,mousePos.y,48,48),mouse);
		}
		
	}
	
	void saveCheck()
	{
		// A taken name waits for the replace confirm; a free one is saved at once and the lists
		// are refreshed.
		if(ES2.Exists(newsavestring+".sav"))
		{
			tempFile = SaveSystemV1.saveDirectory + "/" + newsavestring + ".sav";
			tempFileName = newsavestring + ".sav";
			Saveconfirm = true;
		}
		else
		{	
			SaveSystemV1.Instance.MenuSave(newsavestring);
			BuildFileLists();
		}
	}
	
	
	void Load()
	{
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		foreach(SaveFile saveFile in loadFilesList)
		{
			GUILayout.BeginHorizontal("", "selectionOutline");
			if(GUILayout.Button(saveFile.fileName, "selectiontext"))
			{
				tempFile = SaveSystemV1.saveDirectory+"/"+saveFile.fileName;
				tempFileName = saveFile.fileName;
				Loadconfirm = true;
			}
			//don't allow autosave to be deleted
			if(!saveFile.fileName.StartsWith("AutoSave"))
			{
				if(GUILayout.Button("- X -", "deleteX"))
				{
					tempFileName = saveFile.fileName;
					tempFile = SaveSystemV1.saveDirectory+"/"+saveFile.fileName;
					Delconfirm = true;
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal("", "selectionOutline2");
			GUILayout.Label(saveFile.date+" - "+saveFile.time, "spacer");
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
	}
	
	void Save()
	{	
		GUILayout.BeginHorizontal("","selectionOutline");
			// TextField caps input at 20 characters, and the regex then strips other characters on
			// every GUI pass, so a typed '/' or '.' vanishes at once.
			newsavestring = GUILayout.TextField(newsavestring, 20);
			newsavestring = System.Text.RegularExpressions.Regex.Replace(newsavestring, @"[^a-zA-Z0-9 !]", string.Empty);	
			if(GUILayout.Button("-Save-", "selectiontext2"))
			{
				saveCheck();
			}
		GUILayout.EndHorizontal();
		
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		foreach(SaveFile saveFile in saveFilesList)
		{
			GUILayout.BeginHorizontal("", "selectionOutline");
			if(GUILayout.Button(saveFile.fileName, "selectiontext"))
			{
				tempFile = SaveSystemV1.saveDirectory+"/"+saveFile.fileName;
				tempFileName = saveFile.fileName;
				Saveconfirm = true;
			}
			if(GUILayout.Button("- X -", "deleteX"))
			{
				tempFileName = saveFile.fileName;
				tempFile = SaveSystemV1.saveDirectory+"/"+saveFile.fileName;
				Delconfirm = true;
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal("", "selectionOutline2");
			GUILayout.Label(saveFile.date+" - "+saveFile.time, "spacer");
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
		
		if(GUILayout.Button("<-- Back.", "selectiontext"))
		{
			enabled = false;
		}
	}
	
	void DeleteConfirm()
	{
		// Every confirm box uses this 250x250 area centred in the reference layout; at 960x540 it
		// starts at (355,145).
		GUILayout.BeginArea(new Rect(origWidth/2-125, origHeight/2-125, 250, 250));
			GUILayout.Label("Are You Sure?", "confirm");
			if(GUILayout.Button("Delete "+tempFileName, "confirmDel"))
			{
				// Deletes by full path, while the button shows the bare file name.
				File.Delete(tempFile);
				Delconfirm = false;
				BuildFileLists();
			}
			if(GUILayout.Button("<-- Cancel", "confirmDel"))
			{
				Delconfirm = false;
			}
		GUILayout.EndArea();
	}
	
	void LoadConfirm()
	{
		GUILayout.BeginArea(new Rect(origWidth/2-125, origHeight/2-125, 250, 250));
			GUILayout.Label("Are You Sure?", "confirm");
			if(GUILayout.Button("Yes, load "+tempFileName, "confirmDel"))
			{
				// Menuload gets the bare file name, and the menu then disables itself.
				SaveSystemV1.Instance.Menuload(tempFileName);
				Loadconfirm = false;
				this.enabled = false;
			}
			if(GUILayout.Button("<-- Cancel", "confirmDel"))
			{
				Loadconfirm = false;
			}
		GUILayout.EndArea();
	}
	
	void SaveConfirm()
	{
		GUILayout.BeginArea(new Rect(origWidth/2-125, origHeight/2-125, 250, 250));
			GUILayout.Label("Are You Sure?", "confirm");
			if(GUILayout.Button("Replace "+tempFileName+"?", "confirmDel"))
			{
				SaveSystemV1.Instance.MenuSaveReplace(tempFileName);
				Saveconfirm = false;
				BuildFileLists();
			}
			if(GUILayout.Button("<-- Cancel", "confirmDel"))
			{
				Saveconfirm = false;
			}
		GUILayout.EndArea();
	}
	
		
	void ToggleMode()
	{
		// FrontCam2 must be active, or Find returns null and this throws.
		this.enabled = false;
		GameObject.Find("FrontCam2").GetComponent<testTouch>().enabled = true;
	}
}
