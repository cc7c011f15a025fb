/*
 * Draws an immediate-mode save/load menu: on enable it shifts the main menu 4000 units aside and
 * builds two lists of .sav files from the save directory, newest first, and it restores the offset
 * on disable. Each OnGUI pass scales a fixed-size layout to the screen, draws the page chosen by
 * page, then draws any pending confirmation box. Clicking a file only records its path and name
 * and raises a confirm flag. The confirm box then does the load, replace or delete through
 * SaveSystemV1 or File.Delete, and it rebuilds the lists after a save or delete.
 */
using UnityEngine;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;

public class menuSystemVer2 : MonoBehaviour
{
	/// <summary>
	/// Selects which page OnGUI draws: 2 draws the load list and 3 the save list; any other value
	/// draws only the backdrop and any confirmation box.
	/// </summary>
	public int page = 1;	
	/// <summary>
	/// Text of the save-name field, kept between frames so typing persists; saveCheck uses it as
	/// the file name without extension.
	/// </summary>
	private string newsavestring = "New Save";
    List<SaveFile> loadFilesList = new List<SaveFile>();   
    List<SaveFile> saveFilesList = new List<SaveFile>();
	
	/// <summary>
	/// Full path of the file chosen for a pending confirm; tempFileName holds just the name with
	/// extension, which the confirm buttons show and load and replace receive.
	/// </summary>
	string tempFile;
	string tempFileName;
	
	/// <summary>
	/// Confirmation flags; while one is set, OnGUI hides the current page's list and draws the
	/// matching dialog instead.
	/// </summary>
	bool Delconfirm;
	bool Loadconfirm;
	bool Saveconfirm;

	public GUISkin MenuSkin;
	Vector2 scrollPosition;
	
	public bool MenuMode;
	
	public Texture2D mouse;

	/// <summary>
	/// Size of the virtual canvas the GUI is laid out in; on screens taller than 768 it is half the
	/// screen, so on 1920x1080 it is 960x540 and ScaleRes draws at 2x.
	/// </summary>
	float origWidth;
	float origHeight;
	Vector3 scale;
	Matrix4x4 svMat;
	
	public static float textTimer = 0.085f;
	
	/// <summary>
	/// One row of a file list, with its write time already formatted for display.
	/// </summary>
	private class SaveFile
    {
        public string fileName;
        public string date;
        public string time;
    }

    void OnEnable()
    {
        // Moves the main menu 4000 units along local x; OnDisable subtracts the same amount, so
        // enable and disable must stay paired.
        MainMenuEx2d.Instance.transform.localPosition += new Vector3(4000, 0, 0);
        BuildFileLists();
		if (Screen.height > 768f)
        {
            origWidth = Screen.width/2;
            origHeight = Screen.height/2;
        }
        else
        {
            origWidth = Screen.width;
            origHeight = Screen.height;
        }
    }

    void OnDisable()
    {
        MainMenuEx2d.Instance.transform.localPosition -= new Vector3(4000, 0, 0);
    }

    
    /// <summary>
    /// Used to build the save/load file lists.
	/// list1 = load list. sorted by date. excludes non .sav file types
	/// list2 = save list. sorted by date. excludes non .sav file types and excludes auto save files.
    /// </summary>
    void BuildFileLists()
    {
        DirectoryInfo info = new DirectoryInfo(SaveSystemV1.saveDirectory); // build directory info
        // All files in the directory, newest write time first; both lists keep this order.
        FileInfo[] fileInfo = info.GetFiles().OrderByDescending(f => f.LastWriteTime).ToArray(); // orders by date and assigns to fileinfo
       
       
        //This builds the list file for loading
        loadFilesList.Clear();
		foreach (FileInfo fileinfo in fileInfo)
        {
            if (fileinfo.Extension == ".sav")
            {
                SaveFile _file = new SaveFile();
                _file.fileName = fileinfo.Name;
                _file.date     = fileinfo.LastWriteTime.ToShortDateString();
                _file.time  = fileinfo.LastWriteTime.ToShortTimeString();
                loadFilesList.Add(_file);
            }       
        }

        //This builds the list file for saving
        saveFilesList.Clear();
        foreach (FileInfo fileinfo in fileInfo)
        {
            // Autosaves are left out of the save list, so they cannot be picked for replacing from
            // it.
            if (fileinfo.Extension == ".sav" && !fileinfo.Name.StartsWith("AutoSave"))
            {
                SaveFile _file = new SaveFile();
                _file.fileName = fileinfo.Name;
                _file.date = fileinfo.LastWriteTime.ToShortDateString();
                _file.time = fileinfo.LastWriteTime.ToShortTimeString();
                saveFilesList.Add(_file);
            }
        }
   }
	
	void ScaleRes()
    {
        // Ratio of real screen to virtual canvas, for example 1920 / 960 = 2.
        scale.x = Screen.width / origWidth;
        scale.y = Screen.height / origHeight;
        scale.z = 1;
        // The previous matrix is kept so EndScaleRes can restore it; the two calls must bracket
        // all scaled drawing.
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
		// Everything inside this area is laid out in virtual-canvas coordinates.
		GUILayout.BeginArea(Rect.MinMaxRect(0,0,origWidth, origHeight));
		
		GUILayout.BeginVertical(string.Empty, "Bakdrop");
		

		switch (page)
		{
			case 2:
			if (!Delconfirm && !Loadconfirm)
				Load();
			break;

			case 3:
			if (!Saveconfirm && !Delconfirm)
			Save();
			break;
		}

		// Dialogs are drawn after the page, inside the same backdrop.
		if (Delconfirm)
			DeleteConfirm();
		
		if (Loadconfirm)
			LoadConfirm();
		
		if (Saveconfirm)
		SaveConfirm();

		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		EndScaleRes();
		
		// The cursor is drawn after the scale matrix is restored, so its 48-pixel size is in real
		// screen pixels.
		if (GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile)
        {
            Vector2 mouseOverLay = GUIUtility.ScreenToGUIPoint(Event.current.mousePosition);
            GUI.DrawTexture(new Rect(mouseOverLay.x, mouseOverLay.y, 48, 48), mouse);
        }
		
	}
	
	
	private void saveCheck()
	{
		// An existing name goes through the replace dialog; otherwise it saves at once and
		// rebuilds the lists so the new file appears.
		if(SaveSystemV1.Instance.SaveExists(newsavestring))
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
	
	/// <summary>
    /// This is the part of the menu that handles loading saves.
    /// </summary>
	void Load()
	{
				// scrollPosition is shared by the load and save pages.
				scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        foreach (SaveFile file in loadFilesList)
        {
            GUILayout.BeginHorizontal(string.Empty, "selectionOutline");
            if (GUILayout.Button(file.fileName, "selectiontext"))
            {
               
			   tempFile = SaveSystemV1.saveDirectory + "/" + file.fileName;
			   tempFileName = file.fileName;
			   Loadconfirm = true;
            }
            // Autosaves can be loaded but get no delete button.
            if (!file.fileName.StartsWith("AutoSave"))
            {
                if (GUILayout.Button("- X -", "deleteX"))
                {

					tempFileName = file.fileName;
                    tempFile = SaveSystemV1.saveDirectory + "/" + file.fileName;
                    Delconfirm = true;
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal(string.Empty, "selectionOutline2");
            GUILayout.Label(file.date + " - " + file.time, "spacer");
            GUILayout.EndHorizontal();
        }

        GUILayout.EndScrollView();
		
		
		
		  if (GUILayout.Button("<-- Back.", "selectiontext"))
                    {
                       // Disabling the component runs OnDisable, which moves the main menu back.
                       this.enabled = false;

                    }
	
	
	}
	
	/// <summary>
    /// This is the part of the menu that handles saving files.
    /// </summary>
	void Save()
	{
		        GUILayout.BeginHorizontal(string.Empty, "selectionOutline");
		
        // Input is capped at 20 characters, then anything other than letters, digits, spaces and
        // '!' is stripped each frame, so "Save #2?" becomes "Save 2".
        newsavestring = GUILayout.TextField(newsavestring, 20);
        newsavestring = Regex.Replace(newsavestring, "[^a-zA-Z0-9 !]", string.Empty);
		
		
		     
            if (GUILayout.Button("-Save-", "selectiontext2"))
                {
           				saveCheck();
                }
		

		
		 GUILayout.EndHorizontal();
		 
		 		
		
        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        foreach (SaveFile file in saveFilesList)
        {
            GUILayout.BeginHorizontal(string.Empty, "selectionOutline");
            // Picking an existing file here asks to replace it.
            if (GUILayout.Button(file.fileName, "selectiontext"))
            {
               
			   tempFile = SaveSystemV1.saveDirectory + "/" + file.fileName;
			   tempFileName = file.fileName;
			   Saveconfirm = true;
            }

                if (GUILayout.Button("- X -", "deleteX"))
                {

					tempFileName = file.fileName;
                    tempFile = SaveSystemV1.saveDirectory + "/" + file.fileName;
                    Delconfirm = true;
                }

            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal(string.Empty, "selectionOutline2");
            GUILayout.Label(file.date + " - " + file.time, "spacer");
            GUILayout.EndHorizontal();
        }

        GUILayout.EndScrollView();
		
		
		
		  if (GUILayout.Button("<-- Back.", "selectiontext"))
                    {
                       this.enabled = false;


                    }
	
	}
	
	
		private void DeleteConfirm()
	{
	// A 250x250 box centred on the virtual canvas.
	GUILayout.BeginArea (new Rect((origWidth/2)-125, (origHeight/2)-125, 250, 250));

	GUILayout.Label("Are You Sure?","confirm");
	
	
		if (GUILayout.Button("Delete " + tempFileName,"confirmDel"))
		{                    
			// The lists are rebuilt after deletion so the removed file leaves both pages.
			File.Delete(tempFile);
                    Delconfirm = false;
					BuildFileLists();
       	}
		
				if (GUILayout.Button("<-- Cancel","confirmDel"))
				{   
					Delconfirm = false;
                 
                }
	
	GUILayout.EndArea();
	
	}
	
	
	
	private void LoadConfirm()
	{
	GUILayout.BeginArea (new Rect((origWidth/2)-125, (origHeight/2)-125, 250, 250));

	GUILayout.Label("Are You Sure?","confirm");
	
	
		if (GUILayout.Button("Yes, load " + tempFileName,"confirmDel"))
		{                    
			// A confirmed load also closes the menu.
			SaveSystemV1.Instance.Menuload(tempFileName);
            Loadconfirm = false;
			enabled = false;			
       	}
		
				if (GUILayout.Button("<-- Cancel","confirmDel"))
				{   
					Loadconfirm = false;
                }
	
	GUILayout.EndArea();
	}
	
	private void SaveConfirm()
	{
	GUILayout.BeginArea (new Rect((origWidth/2)-125, (origHeight/2)-125, 250, 250));

	GUILayout.Label("Are You Sure?","confirm");
	
	
		if (GUILayout.Button("Replace " + tempFileName + "?","confirmDel"))
		{                    
			// The menu stays open after replacing, and the lists are rebuilt.
			SaveSystemV1.Instance.MenuSaveReplace(tempFileName);
            Saveconfirm = false;
			BuildFileLists();				
       	}
		
				if (GUILayout.Button("<-- Cancel","confirmDel"))
				{   
					Saveconfirm = false;
                }
	
	GUILayout.EndArea();
	}
	
}
