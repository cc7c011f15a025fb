/*
 * When the object named by the cover container's lookingFor enters this trigger, it gets
 * CrouchDown("Top") and setPopOut(false); when it leaves, it gets setPopOut(true).
 */
using UnityEngine;

public class PopOutTrigger : MonoBehaviour {

	private CoverSystemContainer coverSystemCont;

	// Use this for initialization
	void Start () {
		// Both trigger handlers read lookingFor through this reference, so Start has to run before
		// any trigger event arrives.
		coverSystemCont = GameObject.Find("CoverSystemContainer").GetComponent<CoverSystemContainer>();
	}

	void OnTriggerEnter(Collider obj){
		if (obj.gameObject.name == coverSystemCont.lookingFor){
			GameObject.Find(coverSystemCont.lookingFor).SendMessage("CrouchDown", "Top");
			GameObject.Find(coverSystemCont.lookingFor).SendMessage("setPopOut", false);
		}
	}

	void OnTriggerExit(Collider obj){
		if (obj.gameObject.name == coverSystemCont.lookingFor){
			GameObject.Find(coverSystemCont.lookingFor).SendMessage("setPopOut", true);
		}
	}
}
