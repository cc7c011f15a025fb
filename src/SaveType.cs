using UnityEngine;

/// <summary>
/// Base for each saver; the key prefix in idName keeps every value apart in the shared save
/// dictionaries.
/// </summary>
public abstract class SaveType {
	
	private string TypeName {
	    get { return this.GetType().ToString(); }
	}
	
    public SaveGeneric saveGenericObj;
    
	public string idName;
	public GameObject gameObj;
	protected SaveType() { }

	//This has the information we need, so just take what we need and disregard the rest
	public void Setup(SaveGeneric saveGenObj) {
        saveGenericObj = saveGenObj;
		string name = saveGenObj.savedGameObject.name;
		// A non-empty UniqueSaveID replaces the object name in the key, e.g. "Door" with TypeName
		// "LightSave" becomes "Door_LightSave_".
		if (saveGenObj.UniqueSaveID != string.Empty) {
			name = saveGenObj.UniqueSaveID;
		}

		idName = name + "_" + TypeName + "_";
	}

	/// <summary>
	/// For savers built straight from a GameObject; the key always uses the object name and
	/// ExtraSetup gets its components.
	/// </summary>
	public void SetupNonGeneric(GameObject gmobj)
	{
		gameObj = gmobj;
		idName = gmobj.name + "_" + TypeName + "_";
	}

	public virtual void ExtraSetup() {}


	public abstract void Save();
	public abstract void Restore();

}
