/*
 * Swaps between two background music tracks each time the player enters, fading over 7 seconds,
 * and restores the choice after a load.
 */
using UnityEngine;
using System.Collections;

public class TriggerBackgroundMusicCrossFade : MonoBehaviour {

	public bool triggered = false;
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
				// Cancelling a pending StopOne or StopTwo keeps a quick re-entry from stopping the
				// track that is now fading in.
				CancelInvoke();
				triggered = true;
				BackgroundMusic.Instance.FadeOutBackgroundMusic(7);
				BackgroundMusic.Instance.FadeInBackgroundMusicTwo(7, .5f);
				// Track two starts at track one's current sample, so the music carries on from the
				// same point.
				BackgroundMusic.Instance.PlayBackgroundMusicTwo(BackgroundMusic.Instance.BgmOneCurrentSamples);
				// Stops track one once its 7-second fade has finished.
				Invoke("StopOne", 7);
			
			}else if(obj.gameObject.tag == "Player" && triggered == true ){
				CancelInvoke();
				triggered = false;
				BackgroundMusic.Instance.FadeInBackgroundMusic(7);
				BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(7);
				BackgroundMusic.Instance.PlayBackgroundMusicOne(BackgroundMusic.Instance.BgmTwoCurrentSamples);
				Invoke("StopTwo", 7);
			 
			}
		}
	}
	
	void StopOne(){
		BackgroundMusic.Instance.StopBackgroundMusic();
	}
	
	void StopTwo(){
		BackgroundMusic.Instance.StopBackgroundMusicTwo();
	}
	
	void Save(){
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAudCross");
		ES2.Save(enable, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"enable");
	}
	
	void Restore(){
		enable = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"enable");
		triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAudCross");
		// triggered is loaded even when enable is false, but the mix is only reapplied when
		// enabled.
		if(enable){
			StartCoroutine(RestoreContinue());
		}
	}
	
	IEnumerator RestoreContinue(){
		// Waits one frame, then applies the saved mix at once with zero-length fades.
		yield return null;
		if (!triggered){
			BackgroundMusic.Instance.FadeInBackgroundMusic(0);
			BackgroundMusic.Instance.FadeOutBackgroundMusicTwo(0);
   		}else{
			BackgroundMusic.Instance.FadeOutBackgroundMusic(0);
			BackgroundMusic.Instance.FadeInBackgroundMusicTwo(0, .5f);
		}
	}
}
