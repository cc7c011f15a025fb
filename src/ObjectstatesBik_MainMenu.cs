/*
 * Saves and restores a single bool, test, through ES2. The tag joins the save file path, "?tag=",
 * this GameObject's name and "test". Subscriptions to the late save and load events exist only
 * while the component is enabled.
 */
using UnityEngine;

public class ObjectstatesBik_MainMenu : MonoBehaviour 
{
	private static ObjectstatesBik_MainMenu instance = null;
	public static ObjectstatesBik_MainMenu Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		instance = this;

	}
	void OnApplicationQuit()
	{
		instance = null;
	}


	void OnEnable () 
	{
		SaveSystemV1.SaveLate        += Save;
		SaveSystemV1.LoadLate     += Restore;
	}
	
	void OnDisable () 
	{
		SaveSystemV1.SaveLate     -= Save;
		SaveSystemV1.LoadLate     -= Restore;
	}
    public bool test;
    
    void Save()
    {
		ES2.Save(test, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "test");
        
    }
    
    void Restore()
    {
		test = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "test");
        
    }
 
}
