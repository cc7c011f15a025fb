/*
 * Crossfades between two audio sources each time the player enters the trigger and rebuilds that
 * mix after a load. The first entry fades audSource out and audSource2 to half volume over 13
 * seconds, and the next entry reverses it. Stay and exit events keep inside current, and a load
 * made while inside moves the player to unTriggeredMoveTo and resets to the untriggered mix.
 */
using UnityEngine;
using System.Collections;

public class TriggerAudioCrossfade : MonoBehaviour {

	public GameObject audSource;
	public GameObject audSource2;
	public bool triggered = false;
	public bool inside = false;
	public Vector3 unTriggeredMoveTo;
	public bool enable = true;
	
	void OnEnable(){
		SaveSystemV1.SaveEarly +=Save;
		SaveSystemV1.LoadEarly +=Restore;		
	}
	
	void OnDisable(){
		SaveSystemV1.SaveEarly -=Save;
		SaveSystemV1.LoadEarly -=Restore;
	}
	
	void OnTriggerEnter(Collider obj){
		if(enable){
			if(obj.gameObject.tag == "Player" && triggered == false ){
				triggered = true;
				// Stopping both tweens first keeps a fade still running from the previous entry
				// from fighting the new one.
				iTween.Stop(audSource);
				iTween.Stop(audSource2);
				iTween.AudioTo(audSource, iTween.Hash("volume", 0f, "time", 13f));
				iTween.AudioTo(audSource2, iTween.Hash("volume", .5f, "time", 13f));
			}else if(obj.gameObject.tag == "Player" && triggered == true ){
				triggered = false;
				iTween.Stop(audSource);
				iTween.Stop(audSource2);
				iTween.AudioTo(audSource, iTween.Hash("volume", 1f, "time", 13f));
				iTween.AudioTo(audSource2, iTween.Hash("volume", 0f, "time", 13f));
			}
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.gameObject.tag == "Player"){
			inside = false;
		}
	}
	
	void OnTriggerStay(Collider obj){
		if(obj.gameObject.tag == "Player"){
			inside = true;
		}
	}
	
	void Save(){
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAudCross");
		ES2.Save(inside, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"inside");
		// Playback positions in samples are saved so both tracks resume where they were.
		ES2.Save(audSource.audio.timeSamples, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"timeSamples");
		ES2.Save(audSource2.audio.timeSamples, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"timeSamples2");
		ES2.Save(enable, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"enable");
	}
	
	void Restore(){
		enable = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"enable");
		// When the loaded enable is false, nothing else is read and the volumes are left as they
		// are.
		if(enable){
			audSource.audio.timeSamples = ES2.Load<int>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"timeSamples");
			audSource2.audio.timeSamples = ES2.Load<int>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"timeSamples2");
			triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAudCross");
			inside = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"inside");
			StartCoroutine(RestoreContinue());
		}
	}
	
	IEnumerator RestoreContinue(){
		// After 1.2 s the follow component is switched off around the teleport and switched back
		// on one second later, with triggered forced back to false.
		if(inside){
			yield return new WaitForSeconds(1.2f);
			AO.player.GetComponent<AIFollowNew>().enabled = false;
			AO.player.transform.position = unTriggeredMoveTo;
			AO.mouseTarget.transform.position = unTriggeredMoveTo;
			triggered = false;
			yield return new WaitForSeconds(1);
			AO.player.GetComponent<AIFollowNew>().enabled = true;
			inside = false;
		}
		if (!triggered){
	  		audSource.audio.volume = 1;
	  		audSource2.audio.volume = 0;
   		}
   		if(triggered){
	  		audSource.audio.volume = 0;
	  		audSource2.audio.volume = .5f;
		}
	}
	
}
