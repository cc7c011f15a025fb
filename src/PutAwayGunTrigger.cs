/*
 * A trigger volume that sends GunRemoveTakeOut to the player whenever the named object enters or
 * leaves it.
 */
using UnityEngine;

public class PutAwayGunTrigger : MonoBehaviour {
	public string playerName;
	public string lookingFor;
	GameObject player;
	
	void Start () {
		// Empty inspector fields fall back to Ammut and BlasterTip. The player is looked up only
		// once, so it must exist at Start.
		if(playerName == string.Empty){
			playerName = "Ammut";
		}
		player = GameObject.Find(playerName);
		if (lookingFor == string.Empty){
			lookingFor = "BlasterTip";
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(collider.gameObject.name == lookingFor){
			player.SendMessage("GunRemoveTakeOut");
		}
	}
	
	void OnTriggerExit(Collider collider){
		if(collider.gameObject.name == lookingFor){
			player.SendMessage("GunRemoveTakeOut");
		}
	}
}
