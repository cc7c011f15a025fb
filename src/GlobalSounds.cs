using UnityEngine;

/// <summary>
/// Shared clips, played at this object's position through one-shot audio sources.
/// </summary>
public class GlobalSounds : MonoBehaviour {
	public AudioClip dogbarktwiceClip;
	public AudioClip dogmultibarkClip;
	public AudioClip raccoonsoundClip;
	public AudioClip raccoonsoundMultiClipMulti;
	public AudioClip dingClip;
	
	//Using AudioClips as public variables is better as then you can just drag and drop a new audioclip over null and it will work differently
	
	public void objectpickup() {
		// The pickup ding always plays at a fixed volume of 0.2.
		AudioSource.PlayClipAtPoint(dingClip, transform.position, 0.2f);
	}
	
	public void dogbarktwice(float volume) {
		AudioSource.PlayClipAtPoint(dogbarktwiceClip, transform.position, volume);
	}
	public void dogmultibark(float volume) {
		AudioSource.PlayClipAtPoint(dogmultibarkClip, transform.position, volume);
	}
	public void raccoonsound(float volume) {
		AudioSource.PlayClipAtPoint(raccoonsoundClip, transform.position, volume);
	}
	public void raccoonsoundMulti(float volume) {
		AudioSource.PlayClipAtPoint(raccoonsoundMultiClipMulti, transform.position, volume);
	}
}
