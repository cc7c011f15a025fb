/*
 * Switches the main camera's scroll limits between two sets whenever a collider with the exact
 * name lookingForName enters, and saves which set was applied last.
 */
using UnityEngine;

public class TriggerChangeMainCameraLimit : MonoBehaviour {
	
	bool triggered = false;
	public float RightMax = 0;
	public float LeftMax = 0;
	public float TopMax = 0;
	public float BottomMax = 0;
	public float RightMaxTriggered = 0;
	public float LeftMaxTriggered = 0;
	public float TopMaxTriggered = 0;
	public float BottomMaxTriggered = 0;
	public string lookingForName = string.Empty;
	public bool limitEnabled = true;
	public bool limitEnabledTriggered = true;
	
	void OnEnable(){
		SaveSystemV1.SaveEarly +=Save;
		SaveSystemV1.LoadEarly +=Restore;
	}
	
	void OnDisable(){
		SaveSystemV1.SaveEarly -=Save;
		SaveSystemV1.LoadEarly -=Restore;
	}
	
	void OnTriggerEnter(Collider col){
		if(col.name == lookingForName){
			CameraFollowGeneric camscript = Camera.main.GetComponent<CameraFollowGeneric>();
			// Odd entries copy the plain fields and even entries the *Triggered fields; only
			// triggered is saved, so the camera limits themselves are not reapplied on load.
			if(!triggered){
				triggered = true;
				camscript.RightMax = RightMax;
				camscript.LeftMax = LeftMax;
				camscript.TopMax = TopMax;
				camscript.BottomMax = BottomMax;
				camscript.limit = limitEnabled;
			}else{
				triggered = false;
				camscript.RightMax = RightMaxTriggered;
				camscript.LeftMax = LeftMaxTriggered;
				camscript.TopMax = TopMaxTriggered;
				camscript.BottomMax = BottomMaxTriggered;
				camscript.limit = limitEnabledTriggered;
			}
		}
	}
	
	void Save(){
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggered");
	}
	
	void Restore(){
		// Checking the key first leaves triggered unchanged for saves that lack this key.
		if(ES2.Exists(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggered")){
			triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggered");
		}
	}
}
