/*
 * Flips a saved flag each time a Player-tagged collider enters this trigger, and stores or reloads
 * it through the save system's early save and load events while enabled.
 */
using UnityEngine;

public class flashlight_off_entercamp : MonoBehaviour
{
	public bool triggered;
	
	
	//--------
	private void OnEnable()
	{
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}

	//--------
	private void OnDisable()
	{
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
	}

	//-------
	void OnTriggerEnter (Collider obj)
	{
		if (obj.gameObject.tag == "Player" && this.triggered == false)
		{
			this.triggered = true;
		}
		else if (obj.gameObject.tag == "Player" && this.triggered == true)
		{
			this.triggered = false;
		}
	}//OnTriggerEnter


	//-------
	void Save()
	{
		// The tag joins the object name with a fixed suffix, so the key differs per object name.
		ES2.Save (this.triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredFLoff");
	}//Save
	
	
	//--------
	void Restore()
	{
		this.triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredFLoff");
	}//Restore
	
	//--------
}
