/*
 * Ends the current dialogue, or plays a one-shot sound loaded from Resources at this object's
 * position: the blip at full volume, the creak at 0.04.
 */
using UnityEngine;

public class AmmutUFOFunctions : MonoBehaviour {

	
	private void exitconv(){
		AO.dialoguebox.ForceEnd();
	}
	
	private void PlayBlip(){
		AudioClip thisaudio=Resources.Load("Sounds/shortblip") as AudioClip;
		AudioSource.PlayClipAtPoint(thisaudio,transform.position,1.0f);
	}
	
	private void PlayCreak(){
		AudioClip thisaudio=Resources.Load("Sounds/creaky") as AudioClip;
		AudioSource.PlayClipAtPoint(thisaudio,transform.position,0.04f);
	}

}
