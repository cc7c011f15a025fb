/*
 * Holds the Baste farm's havenails and boatinwater flags and exposes the most recently awakened
 * instance through Instance. While enabled, it saves and loads both flags through ES2 on the save
 * system's SaveLate and LoadLate events.
 */
using UnityEngine;

public class ObjectstatesBasteFarm : MonoBehaviour 
{
	public bool havenails;
	public bool boatinwater=true;
	
    private static ObjectstatesBasteFarm instance = null;
    public static ObjectstatesBasteFarm Instance 
    {
        get {return instance;}
    }
   
	void Awake ()
    {
        instance = this;
    }
	
	void OnApplicationQuit ()
    {
        instance = null;
    }
	
	void OnEnable()
	{
		SaveSystemV1.SaveLate+=Save;
		SaveSystemV1.LoadLate+=Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveLate-=Save;
		SaveSystemV1.LoadLate-=Restore;
	}

	void Save()
	{
		// Each tag is the object name plus the field name, so Restore only finds the values if the
		// object keeps the same name.
		ES2.Save(boatinwater,SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"boatinwater");
		ES2.Save(havenails,SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"havenails");
	}
	
	void Restore()
	{
		havenails=ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"havenails");
		boatinwater=ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"boatinwater");
		
		GameObject boat = GameObject.Find("BoatOnRiver");
		
		// After loading, a boat in the water plays its animation; otherwise the animation is
		// stopped and the boat's Baseline component is enabled.
		if(boatinwater)
		{
			boat.animation.Play();
		}
		else
		{
			boat.animation.Stop();
			boat.GetComponent<Baseline>().enabled=true;
		}
	}
}
