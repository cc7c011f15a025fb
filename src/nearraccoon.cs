/*
 * Keeps a saved flag that a Player-tagged collider sets on entering this trigger, stored and
 * reloaded through the save system's early events while enabled.
 */
using UnityEngine;


public class nearraccoon : MonoBehaviour
{
	private bool triggered;
	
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
	
	void OnTriggerEnter (Collider obj)
	{
		if (this.triggered == false)
		{
			if (obj.gameObject.tag == "Player")
			{
				this.triggered = true;
			}
		}
		else
		{
			// Once set, the next entry by any collider clears it, whatever its tag.
			this.triggered = false;
		}
	}//OnTriggerEnter
	
	//-------
	void Save()
	{
		ES2.Save (this.triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredNearraccoon");
	}//Save
	
	
	//--------
	void Restore()
	{
		this.triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredNearraccoon");
	}//Restore
		
	//--------
}
