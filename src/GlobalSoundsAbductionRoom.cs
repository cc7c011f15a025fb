/*
 * Holds the room's one-shot clips and plays each at this object's position. All the methods are
 * private and none is called inside the class, so they are reached by method name.
 */
using UnityEngine;

public class GlobalSoundsAbductionRoom : MonoBehaviour 
{
	public AudioClip dogbarktwiceClip;
	public AudioClip dogmultibarkClip;
	public AudioClip raccoonsoundClip;
	public AudioClip raccoonsoundMultiClipMulti;
	public AudioClip dingClip;
	
	/// <summary>
	/// Unlike the others, the pickup ding takes no volume argument and always plays at 0.2.
	/// </summary>
	void objectpickup()
	{
		AudioSource.PlayClipAtPoint(dingClip, transform.position,0.2f);
	}
	
	void dogbarktwice(float volume)
	{
		AudioSource.PlayClipAtPoint(dogbarktwiceClip, transform.position,volume);
	}
	
	void dogmultibark(float volume)
	{
		AudioSource.PlayClipAtPoint(dogmultibarkClip, transform.position,volume);
	}
	
	void raccoonsound(float volume)
	{
		AudioSource.PlayClipAtPoint(raccoonsoundClip, transform.position,volume);
	}
	
	void raccoonsoundMulti(float volume)
	{
		AudioSource.PlayClipAtPoint(raccoonsoundMultiClipMulti, transform.position,volume);
	}
}
