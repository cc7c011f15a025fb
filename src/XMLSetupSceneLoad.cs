/*
 * On Android, copies the bundled XML files from StreamingAssets into persistentDataPath when the
 * stored version text differs. On other platforms, adjusts a fullscreen default-platform window
 * instead. Both paths end by loading LoadingScreen with Bik_MainMenu as the level to load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class XMLSetupSceneLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GlobalVariablesHolder.SetCurrentPlatform();
		
		if(Application.platform == RuntimePlatform.Android){
			StartCoroutine("copyFiles");
		}else{
			StartCoroutine(FixResolution());
		}
	}
	
	/// <summary>
	/// Losing focus on Android stops the copy, and regaining focus restarts it from the version
	/// check. version.txt is written only after every file, so an interrupted copy is redone.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		if(!focusStatus && Application.platform == RuntimePlatform.Android){
			StopCoroutine("copyFiles");
		}
		
		if(focusStatus && Application.platform == RuntimePlatform.Android){
			StartCoroutine("copyFiles");
		}
	}
	
	IEnumerator FixResolution(){
		yield return null;
		if(Screen.fullScreen && GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default){
			Screen.SetResolution(854,480,false);
			yield return null;
			// Wider than about 16:9 switches to a 1280x720 window, otherwise fullscreen at the
			// display's resolution. For example, 2560x1080 gives 2.37, which selects 1280x720.
			if((float)Screen.currentResolution.width / Screen.currentResolution.height > 1.78f){
				Screen.SetResolution(1280,720,false);
			}else{
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
		}
		SaveSystemV1.loadingLvlName = "Bik_MainMenu";
		Application.LoadLevel("LoadingScreen");
	} 
	
	IEnumerator copyFiles(){
		bool copyFiles = true;
		
		
		WWW loadString = new WWW(Application.streamingAssetsPath + "/version.txt");
		// StreamingAssets is read through WWW and polled once per frame until done.
		while (!loadString.isDone){yield return null;}
		string verString = loadString.text;
		string installedVer = string.Empty;
		
		if(File.Exists(Application.persistentDataPath + "/version.txt")){
			StreamReader file  = new StreamReader(Application.persistentDataPath + "/version.txt");
			installedVer = file.ReadToEnd();
			file.Close();
		}
		
		
		// Identical version text means the files are already installed, so nothing is copied.
		if(verString == installedVer){
			copyFiles = false;
		}
		
		if(copyFiles){
			string fileNameString = string.Empty;
			
			Debug.Log("Path streamingAssets: " + Application.streamingAssetsPath);
			
			loadString = new WWW(Application.streamingAssetsPath + "/XML Files/XMLFileList.txt");
			while (!loadString.isDone){yield return null;}
		
			fileNameString = loadString.text;
			
			
			// XMLFileList.txt separates paths with '>'. "XML Files/" is removed so each path is
			// relative to that folder, so "XML Files/Town/a.xml" becomes "Town/a.xml".
			string[] filesArray = fileNameString.Split('>');
			
			foreach(string file in filesArray){
				string adjustFile = file;
				if(adjustFile.Contains("XML Files")){
					adjustFile = adjustFile.Replace("XML Files/", string.Empty);
				}
			
				loadString = new WWW(Application.streamingAssetsPath + "/XML Files/" + adjustFile);
				while (!loadString.isDone){yield return null;}
				string fileContents = loadString.text;
				// Subfolders are created before each file is written.
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + "/XML Files/" + adjustFile));
				File.WriteAllText(Application.persistentDataPath + "/XML Files/" + adjustFile, fileContents);
			}
			File.WriteAllText(Application.persistentDataPath + "/version.txt", verString);
			
		}
		SaveSystemV1.loadingLvlName = "Bik_MainMenu";
		Application.LoadLevel("LoadingScreen");
	}
}
