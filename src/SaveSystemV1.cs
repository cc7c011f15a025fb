using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;

/// <summary>
/// Persistent singleton that writes save slots and autosaves, and drives loading through the
/// LoadingScreen scene before restoring everything in a fixed order.
/// </summary>
public class SaveSystemV1 : MonoBehaviour
{

	public delegate void SaveType();

	public static event SaveType SaveEarly;

	public static event SaveType SaveLate;

	public static event SaveType SaveRealLate;

	public delegate void LoadType();

	public static event LoadType LoadEarly;

	public static event LoadType LoadLate;

	public static event LoadType LoadRealLate;

	public static event LoadType doneLoadingObjects;

	//vars
	public string saveFile { //use this to set the save file, for example to set the save slot that will be saved to, to save to slot 1 set saveFile to "SaveSlot1.sav"
		// Every tag path is built on this, so changing _saveFile retargets all ES2 reads and
		// writes; for example "AutoSave.sav" becomes saveDirectory + "/AutoSave.sav".
		get { return _saveDirectory + "/" + _saveFile; }
		set { _saveFile = value; }
	}

	//save auto controll
	public bool allowSaving = true;

	string _saveFile = "Default.sav"; //internal variable used in the saveFile get/set

	public bool saveLoaded = false;

	public float timer = 0;

	exSpriteFont saveddiag;

	public int saveCounter = 0;

	private static SaveSystemV1 instance;

	private static bool EasySaveObjcreated = false;
	
	private static string _saveDirectory;

	public static string loadingLvlName;
	
	public static SaveSystemV1 Instance
	{
		get { return instance; }
	}
	public static string saveDirectory {
		get { return _saveDirectory; }
	}

	void Awake()
	{
		// The static flag survives scene loads, so a copy placed in a later scene destroys itself
		// and the first object stays.
		if (!EasySaveObjcreated) {
			DontDestroyOnLoad(gameObject);
			EasySaveObjcreated = true;
			saveFile = "Default.sav"; 
	
			if(instance == null)
				instance = this;
		} else {
			Destroy(gameObject);
		}
		// Runs for the copies being destroyed as well, resetting the shared directory each time.
		SetupDirectories();
	}
	void OnApplicationQuit()
	{
	instance = null;
	}
	void Start(){
		if(Application.loadedLevelName != "LoadingScreen" && Application.loadedLevelName != "XMLSetupScene"){
			saveddiag = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
		}
	}
	void Update()
	{
		timer += Time.deltaTime;
	}
	

	public void SetAllowSaving(bool toggle)
	{
		allowSaving = toggle;
	}
	
	public void LoadLevelFresh(string lvlName){
		loadingLvlName = lvlName;
		Time.timeScale = 1f;	
		// Jumps to LoadingScreen first; OnLevelWasLoaded sees that saveLoaded is false and
		// continues with ContinueFreshLevelLoad.
		AO.LoadNewLevel("LoadingScreen");	
	}
	
	IEnumerator ContinueFreshLevelLoad(){
		Time.timeScale = 1f;	
		yield return new WaitForSeconds(1);
		AsyncOperation async = Application.LoadLevelAsync(loadingLvlName);
		yield return async;
	}

	
	public void AutoSaveNoYield(){
		StartCoroutine(continueSave());
	}
	
	public void AutoSaveNoYield( string name){
		StartCoroutine(continueSave(name));
	}
	
	
	public IEnumerator continueSave(){
		
		saveFile = "AutoSave.sav";
		saveddiag = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
		saveddiag.enabled = true;			
		
		saveddiag.text = "Saving...";
		// Waits one frame so "Saving..." is drawn before the save, which blocks the frame while it
		// runs.
		yield return null;				
		Save();
		
		saveddiag.text = "Game Saved";
		
		yield return new WaitForSeconds(1);
		saveddiag.enabled = false;	
			
	}
	
	public IEnumerator continueSave( string name ){
	
		// Removes every character except letters, digits, spaces and "!", so "Forest/Cave" becomes
		// "AS_ForestCave.sav".
		string cleanName = Regex.Replace( name, "[^a-zA-Z0-9 !]", string.Empty ); //insures no weird characters are in the file names causing load problems later
		saveFile = ("AS_" + cleanName + ".sav");
		saveddiag = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
		saveddiag.enabled = true;			
		
		saveddiag.text = "Saving...";
		yield return null;				
		Save();
		
		saveddiag.text = "Game Saved";
		
		yield return new WaitForSeconds(1);
		saveddiag.enabled = false;		

	}
	
	public void MenuSave( string fileName){
		saveFile = (fileName + ".sav");
		if(ES2.Exists(saveFile)){
			// Falls back to a single extra slot, so saving the same name a third time overwrites
			// name_1.sav.
			saveFile = (fileName + "_1.sav"); //auto saves over current existing saves called filesname_1.sav all only adding one respective save.
		}
		Save();
	}
	
	public bool SaveExists(string fileName){
		if(ES2.Exists(saveDirectory + "/" + fileName + ".sav")){
			return(true);
		}else{
			return(false);
		}
	}
	
	public void MenuSaveReplace( string fileName ){ //replaced existing save file
		saveFile = (fileName);
		Save();
	}
	
	public void Menuload( string fileName){
		saveFile = (fileName);
		Load();
	}
	
    public string LatestAutoSaveName
    {
        get
        {
        	List<MenuLoadSaveBox.SaveFile> files = new List<MenuLoadSaveBox.SaveFile>();
		
            DirectoryInfo d = new DirectoryInfo(SaveSystemV1.saveDirectory);

            // Newest first, so index 0 below is the most recent autosave.
            FileInfo[] Files = d.GetFiles().OrderByDescending(f => f.LastWriteTime).ToArray();
            

            foreach(FileInfo file in Files ){
                if(file.Extension == ".sav"){
                	if(!file.Name.ToLower().StartsWith("autosave") && !file.Name.ToLower().StartsWith("as_"))
                		continue; 
                    MenuLoadSaveBox.SaveFile tempSave = new MenuLoadSaveBox.SaveFile();
                    tempSave.fileName = file.Name;
                    tempSave.date = file.LastWriteTime.ToShortDateString();
                    tempSave.time = file.LastWriteTime.ToShortTimeString();
                    files.Add(tempSave);
                }
            }
		
            // Throws when there is no autosave, because the list is then empty.
            return files[0].fileName;
        }
    }


	//MAIN SAVE AND LOAD FUNCTIONS
	public void Save()
	{
		// Delete save slot if it already exists
		if (ES2.Exists(saveFile)) {
			// The file is deleted first so tags from a previous save into this slot cannot linger.
			ES2.Delete(saveFile);
		}

		//save other static elements
		GlobalVariablesHolder.Instance.SaveGlobalVars();

		//save scene state
		AO.controlcenter.GetComponent<SceneStatesController>().SaveSceneState();

		//Save Generic object
		GenericSaveController.Instance.Save();
		
		//Early save invoke
		if(	SaveEarly != null)
			SaveEarly.Invoke();
		
		//Late save invoke
		if(	SaveLate != null)
			SaveLate.Invoke();
		
		//Really Late save invoke
		if(	SaveRealLate != null)
			SaveRealLate.Invoke();
		
		// Save our new save item
		//aditional items to save they arnt generic save items
		ES2.Save(Application.loadedLevelName, saveFile + "?tag=CurrentLevel"); // save our level name, as well as other items to act as meta data for when we load.

		// Written before the inventories so the lead character is known when the slot is loaded.
		ES2.Save(InteractionDialogue.Instance.defaultcharacterspeaking, saveFile + "?tag=SaveLeadCharacter"); //save lead character

		// Save the dialogue box
		AO.dialoguebox.Save();

		// Save the characters inventory and their respective items
		Inventory.Instance.SaveCurrentInventoryToCurrentPlayer();

		ES2.Save(Inventory.Instance.inventory, saveFile + "?tag=inventory");

		foreach( Inventory.CharacterInventory character in Inventory.GetInventoriesList){
			ES2.Save(character.getCharInventory, saveFile + "?tag=characterInventory_" + character.getCharName);
		}
		
		ES2.Save(timer, saveFile + "?tag=timer");		

		Debug.Log("saved");
	}

	public void Load()
	{
		if((BackgroundMusic.Instance != null))
			StartCoroutine(BackgroundMusic.Instance.FadeOutChangeGlobalMusic(0.1f));
		Time.timeScale = 1f;	
			
		Debug.Log("startLoad");
		
		GlobalVariablesHolder.Instance.RestoreGlobalVars();
		
		// Reads the play time now, before any scene change; a file without the timer tag fails
		// here.
		timer = ES2.Load<float>(saveFile + "?tag=timer");
		
		// Load scene
		saveLoaded = true;

		Application.LoadLevel("LoadingScreen");
	}
	
	void OnLevelWasLoaded(int level)
	{	if(Application.loadedLevelName != "LoadingScreen"){
			saveddiag = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
		}
		// Every level change passes through LoadingScreen, and saveLoaded decides which loader
		// runs there.
		if(Application.loadedLevelName == "LoadingScreen" && saveLoaded){
			StartCoroutine(ContinueLoading());
		}
		if(Application.loadedLevelName == "LoadingScreen" && !saveLoaded){
			StartCoroutine(ContinueFreshLevelLoad());
		}
		Resources.UnloadUnusedAssets();
	}
	
	//main saved file load continuation
	IEnumerator ContinueLoading(){
		Time.timeScale = 1f;
		// Muted until FadeInMainVolume brings it back at the end of StartAfterLoad.
		AudioListener.volume = 0;
		yield return new WaitForSeconds(1f);
		exSpriteFont tempLoadBar = GameObject.Find("Loading").GetComponent<exSpriteFont>();		
		string newLevel;
		newLevel = ES2.Load<string>(saveFile + "?tag=CurrentLevel");

		AsyncOperation async = Application.LoadLevelAsync(newLevel);
		while (!async.isDone) {
			tempLoadBar.text = "Loading...";
			yield return 0;	
		}	
			
		AO.MouseWaitIcon(true);
		// Two frames go by so objects in the new scene can run Awake and Start, registering with
		// GenericSaveController, before the restore.
		yield return null;	
		yield return null;	
			
		while(!LoadAdventureFramework.adventureFrameWorkLoaded){
			yield return null;
		}
	
		AO.MouseWaitIcon(true);
		AudioListener.volume = 0;
		SceneStatesController statesCon = AO.controlcenter.GetComponent<SceneStatesController>();
		statesCon.RestoreSceneState();

		AO.MouseWaitIcon(true);
		StartCoroutine(StartAfterLoad());
	}		
	
	//starts up after last scnene object is loaded and adventure framework has finished starting up
	IEnumerator StartAfterLoad(){
	
		// The restore waits until the scene state, the adventure framework and the default scripts
		// have all finished starting.
		while(SceneStatesController.stateLoading || !LoadAdventureFramework.adventureFrameWorkLoaded || !DefaultScriptsFinishedLoading.StartLoaded){
			yield return null;
		}
		yield return null;
		
		if(ES2.Exists(saveFile + "?tag=SaveLeadCharacter")){
			string charLoad = ES2.Load<string>(saveFile + "?tag=SaveLeadCharacter");	
			AO.Instance.SwitchPlayerControl(charLoad);			
		}
	
		AO.MouseWaitIcon(true);
		AO.dialoguebox.Restore();

		// Load the characters inventories and their respective items
		foreach( Inventory.CharacterInventory character in Inventory.GetInventoriesList){
			if(ES2.Exists(saveFile + "?tag=characterInventory_" + character.getCharName)){
				// Inventories are only set for characters that have a tag in the file, so
				// characters added later keep their defaults.
				Inventory.SetInventory( ES2.LoadList<string>(saveFile + "?tag=characterInventory_" + character.getCharName), character.getCharName );
			}
		}

		AO.inventory.inventory = ES2.LoadList<string>(saveFile + "?tag=inventory");
		AO.inventory.rearrangeicons();

		//restore non scene specific objects
		GenericSaveController.Instance.Restore();

		//load early restored items
		if(LoadEarly != null){
			LoadEarly.Invoke();
		}

		//restore late restored objects
		GenericSaveController.Instance.LateRestore();
		
		if(LoadLate != null){
			LoadLate.Invoke();
		}

		//probably will never be needed but incase an object really needs to be loaded after all other loaded objects
		if(LoadRealLate != null){
			LoadRealLate.Invoke();
		}
		
		if(doneLoadingObjects != null){
			doneLoadingObjects.Invoke();
		}
		
		yield return null;
		SoundEffects.SetSoundEffectsVolume(GlobalVariablesHolder.Instance.GetGlobalFloatVar( GlobalVariablesHolder.GLFloatVarsEnums.EffectsVolume ));
		BackgroundMusic.SetBackgroundMusicVolume(GlobalVariablesHolder.Instance.GetGlobalFloatVar( GlobalVariablesHolder.GLFloatVarsEnums.MusicVolume ));
		StartCoroutine(FadeInMainVolume(2.5f));
        AO.Instance.FadeIn(2.5f);
        yield return new WaitForSeconds(2.5f);
		//end
		saveLoaded = false;
		// Puts the file back to the default slot, so later saves do not silently overwrite the
		// slot that was loaded.
		saveFile = "Default.sav"; //add any other vars that need to be reset here
		Debug.Log("loaded");
		AO.MouseWaitIcon(false);
	}
	
	IEnumerator FadeInMainVolume(float time) {

		float elapsedTime = 0.0f;
		float startVol = 0;
		
		while (elapsedTime < time) {
			
			// Ramps from 0 toward the stored main volume; the loop ends just before t reaches 1,
			// so the last value set can stay slightly under the target.
			AudioListener.volume = Mathf.Lerp(startVol, GlobalVariablesHolder.Instance.GetGlobalFloatVar( GlobalVariablesHolder.GLFloatVarsEnums.MainVolume ), (elapsedTime / time));
			elapsedTime += Time.deltaTime;
			yield return null;	
		}
			
	}
	
	void SetupDirectories(){
		// The default ES2 location is PlayerPrefs; the saves here use full paths built on
		// _saveDirectory.
		ES2GlobalSettings.defaultSaveLocation = ES2Settings.SaveLocation.PlayerPrefs;
		
		if (Application.platform == RuntimePlatform.OSXPlayer) {
			string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

			string replaceFolder = "Bik";
			if(GlobalVariablesHolder.demoMode){
				replaceFolder = "Bik_Demo";
			}
			// Changes, for example, "/Users/x/Documents" to "/Users/x/Library/Application
			// Support/Bik/".
			folder = folder.Replace("/Documents", "/Library/Application Support/" + replaceFolder + "/");
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			_saveDirectory = folder;
		} else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			
			string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
			if(!GlobalVariablesHolder.demoMode){
				folder = folder.Replace("\\Documents", "\\Saved Games\\Bik");
			}else{
				folder = folder.Replace("\\Documents", "\\Saved Games\\Bik_Demo");
			}
			if (!File.Exists(folder))
				Directory.CreateDirectory(folder);
			_saveDirectory = folder;
		} else {
			// Other platforms use Unity's persistent data path.
			_saveDirectory = Application.persistentDataPath;
		}
	}
}
