/*
 * Holds every value written by SaveType handlers in six typed dictionaries, keyed by strings the
 * handlers build. It also keeps a registry of save objects in a normal list and a late list, with
 * their IDs. Save clears the dictionaries and runs each live registered object's handlers to fill
 * them, then writes each dictionary to the current save file through ES2. Restore reloads the
 * dictionaries from the file and restores the normal list. LateRestore restores the late list from
 * those same loaded dictionaries, so it must come after Restore.
 */
using UnityEngine;
using System.Collections.Generic;

public class GenericSaveController : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to run Awake and cleared when the application quits.
	/// </summary>
	private static GenericSaveController instance;

	Dictionary<string, string> stringDictionary = new Dictionary<string, string>();
	Dictionary<string, bool> boolDictionary = new Dictionary<string, bool>();
	Dictionary<string, float> floatDictionary = new Dictionary<string, float>();
	Dictionary<string, int> intDictionary = new Dictionary<string, int>();
	Dictionary<string, Vector3> vector3Dictionary = new Dictionary<string, Vector3>();
	Dictionary<string, Vector2> vector2Dictionary = new Dictionary<string, Vector2>();

	List<RegesteredSaveObject> regesteredGameObjects = new List<RegesteredSaveObject>();
	List<RegesteredSaveObject> regesteredGameObjectsLate = new List<RegesteredSaveObject>();
	/// <summary>
	/// IDs of registered objects; Restore and LateRestore only restore objects whose ID is still
	/// listed here.
	/// </summary>
	List<string> registeredIds = new List<string>();

//==============================
// Save Dictionary
//==============================
	public static GenericSaveController Instance {
		get {return instance;}
	}
	/// <summary>
	/// Pairs an ID and a GameObject with the handlers chosen for it; Save and Restore call them in
	/// list order.
	/// </summary>
	public class RegesteredSaveObject
	{
		public string ID;
		public GameObject gameObj {get; private set;}
		List<SaveType> SaveTypes = new List<SaveType>();
		
		public RegesteredSaveObject(	List<SaveType> saveTypes,
				                        string id,
				                        GameObject obj
				                        ) 
		{
			SaveTypes = saveTypes;
			ID = id;
			gameObj = obj;
		}
		
		public void Save(){
			foreach(SaveType type in SaveTypes){
				type.Save();
			}
		}
		
		public void Restore(){
			foreach(SaveType type in SaveTypes){
				type.Restore();
			}
		}
	}

//==============================
// String Dictionary
//==============================
	public bool CheckStringDictionary(string id)
	{
		if(stringDictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	/// <summary>
	/// Uses Add, so a key that is written twice in one save throws; ClearArrays at the start of
	/// each Save lets the same keys be written again on the next save.
	/// </summary>
	public void newStringVar(string id, string stringVar)
	{
		stringDictionary.Add(id, stringVar);
	}
	public string getStringVar(string id)
	{
		return (stringDictionary[id]);
	}

//==============================
// Bool Dictionary
//==============================
	public bool CheckBoolDictionary(string id)
	{
		if(boolDictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	public void newBoolVar(string id, bool boolVar)
	{
		boolDictionary.Add(id, boolVar);
	}
	/// <summary>
	/// Unlike the other getters, a missing key here is logged and read as false instead of
	/// throwing.
	/// </summary>
	public bool getBoolVar(string id)
	{
		if(!boolDictionary.ContainsKey(id)){
			Debug.LogError(id);
			return (false);
		}
		return (boolDictionary[id]);
	}
	
//==============================
// Float Dictionary
//==============================
	public bool CheckFloatDictionary(string id)
	{
		if(floatDictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	public void newFloatVar(string id, float floatVar)
	{
		floatDictionary.Add(id, floatVar);
	}
	public float getFloatVar(string id)
	{
		return (floatDictionary[id]);
	}

//==============================
// Int Dictionary
//==============================
	public bool CheckIntDictionary(string id)
	{
		if(intDictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	public void newIntVar(string id, int intVar)
	{
		intDictionary.Add(id, intVar);
	}
	public int getIntVar(string id)
	{
		return (intDictionary[id]);
	}
//==============================
// Vector3 Dictionary
//==============================
	public bool CheckVector3Dictionary(string id)
	{
		if(vector3Dictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	public void newVector3Var(string id, Vector3 vector3Var)
	{
		vector3Dictionary.Add(id, vector3Var);
	}
	public Vector3 getVector3Var(string id)
	{
		return (vector3Dictionary[id]);
	}
//==============================
// Vector2 Dictionary
//==============================
	public bool CheckVector2Dictionary(string id)
	{
		if(vector2Dictionary.ContainsKey(id))
			return(true);
		else
			return(false);
	}
	public void newVector2Var(string id, Vector2 vector2Var)
	{
		vector2Dictionary.Add(id, vector2Var);
	}
	public Vector2 getVector2Var(string id)
	{
		// Logs a missing key, but the indexer below still throws for it.
		if(!vector2Dictionary.ContainsKey(id))
			Debug.Log(id);
		return (vector2Dictionary[id]);
	}

//==============================
// Class Variables
//==============================
	void Awake()
	{
		// A second controller that wakes later leaves the existing instance in place.
		if(instance == null)
			instance = this;
	}
	void OnApplicationQuit()
	{
		instance = null;
	}
	/// <summary>
	/// Entering the scene named LoadingScreen wipes all registrations and stored values, so objects
	/// in the next level register afresh from their own Start.
	/// </summary>
	void OnLevelWasLoaded()
	{
		//destroy all saved classes as we move to a new level
		if(Application.loadedLevelName == "LoadingScreen"){
			SetupForNewLevel();
		}
	}
	
	public void SetupForNewLevel(){
			regesteredGameObjects.Clear();
			regesteredGameObjectsLate.Clear();
			registeredIds.Clear();
			ClearArrays();
	}
//==============================
// Clear Saved Variable Arrays
//==============================
	void ClearArrays()
	{
		stringDictionary.Clear();
		boolDictionary.Clear();
		floatDictionary.Clear();
		intDictionary.Clear();
		vector3Dictionary.Clear();
		vector2Dictionary.Clear();
	}

	/// <summary>
	/// A destroyed GameObject compares equal to null in Unity; such objects are skipped and their
	/// ID is dropped, so a later Restore also skips them even though they stay in the list.
	/// </summary>
	public void Save()
	{
		ClearArrays();
		foreach(RegesteredSaveObject tempRegesteredSaveObj in regesteredGameObjects)
		{
			if(tempRegesteredSaveObj.gameObj != null)
				tempRegesteredSaveObj.Save();
			else{
				registeredIds.Remove(tempRegesteredSaveObj.ID);
			}
		}
		
		foreach(RegesteredSaveObject tempRegesteredSaveObj in regesteredGameObjectsLate)
		{
			if(tempRegesteredSaveObj.gameObj != null)
				tempRegesteredSaveObj.Save();
			else{
				registeredIds.Remove(tempRegesteredSaveObj.ID);
			}
		}
		SaveArrays();
	}
	public void Restore()
	{
		// RestoreArrays swaps in the dictionaries that ES2 loads, replacing the cleared ones.
		ClearArrays();
		RestoreArrays();
		foreach(RegesteredSaveObject tempRegesteredSaveObj in regesteredGameObjects)
		{
			if(registeredIds.Contains(tempRegesteredSaveObj.ID))
				if( tempRegesteredSaveObj.gameObj != null)
					tempRegesteredSaveObj.Restore();
		}		
	}
	/// <summary>
	/// Does not reload anything; it reads whatever the last Restore loaded.
	/// </summary>
	public void LateRestore()
	{
		foreach(RegesteredSaveObject tempRegesteredSaveObj in regesteredGameObjectsLate)
		{
			if(registeredIds.Contains(tempRegesteredSaveObj.ID))
				if( tempRegesteredSaveObj.gameObj != null)
					tempRegesteredSaveObj.Restore();
		}		
	}
	
	/// <summary>
	/// Registering the same ID twice keeps only the first object. For example, two objects both
	/// named "Door" without a UniqueSaveID both get the ID "DoorSaveGeneric", so only the first one
	/// is saved.
	/// </summary>
	public void RegesterGameObjectSave(RegesteredSaveObject newSaveObj, bool late)
	{
		if(registeredIds.Contains(newSaveObj.ID))
			return;
		registeredIds.Add(newSaveObj.ID);
		//check if it needs to be loaded late
		if(!late){
			regesteredGameObjects.Add(newSaveObj);
		}else{
			regesteredGameObjectsLate.Add(newSaveObj);
		}
	}
	
	/// <summary>
	/// The late flag must match the flag used at registration, or the object is not removed from
	/// its list, even though its ID is.
	/// </summary>
	public void RemoveRegesteredGameObject(RegesteredSaveObject saveObj, bool late)
	{
		registeredIds.Remove(saveObj.ID);
		if(late){
			regesteredGameObjectsLate.Remove(saveObj);
		}else{
			regesteredGameObjects.Remove(saveObj);
		}
	}

	/// <summary>
	/// Each dictionary is stored under its own tag in the current save file. For example, the path
	/// ".../AutoSave.sav" gets the bool data at ".../AutoSave.sav?tag=boolDictionary".
	/// </summary>
	void SaveArrays()
	{
		ES2.Save(stringDictionary, SaveSystemV1.Instance.saveFile + "?tag=stringDictionary");
		ES2.Save(boolDictionary, SaveSystemV1.Instance.saveFile + "?tag=boolDictionary");
		ES2.Save(floatDictionary, SaveSystemV1.Instance.saveFile + "?tag=floatDictionary");
		ES2.Save(intDictionary, SaveSystemV1.Instance.saveFile + "?tag=intDictionary");
		ES2.Save(vector3Dictionary, SaveSystemV1.Instance.saveFile + "?tag=vector3Dictionary");
		ES2.Save(vector2Dictionary, SaveSystemV1.Instance.saveFile + "?tag=vector2Dictionary");
	}
	void RestoreArrays()
	{
		stringDictionary = ES2.LoadDictionary<string, string>(SaveSystemV1.Instance.saveFile + "?tag=stringDictionary");
		boolDictionary = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile + "?tag=boolDictionary");
		floatDictionary = ES2.LoadDictionary<string, float>(SaveSystemV1.Instance.saveFile + "?tag=floatDictionary");
		intDictionary = ES2.LoadDictionary<string, int>(SaveSystemV1.Instance.saveFile + "?tag=intDictionary");
		vector3Dictionary = ES2.LoadDictionary<string, Vector3>(SaveSystemV1.Instance.saveFile + "?tag=vector3Dictionary");
		vector2Dictionary = ES2.LoadDictionary<string, Vector2>(SaveSystemV1.Instance.saveFile + "?tag=vector2Dictionary");
	}
		
}
