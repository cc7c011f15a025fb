/*
 * Flashlight handler for the abduction room. Alien2spriteOn runs once, guarded by triggered: it
 * shows both aliens, enables Alien2's collider, starts the orange beam, distortion and sounds,
 * then after 13 s sends "alienspeak1" to the control center. playsoundagain repeats the distortion
 * and light-on sound, and the do-not-understand answer sends it twice.
 */
using UnityEngine;
using System.Collections;

public class lightfunctionsAftercamp : MonoBehaviour 
{
	GameObject alien1;
	GameObject alien2;
	public GameObject beamorange;
	public AudioClip lighton;
	public AudioClip surprise;
	public bool triggered;
	
	void Start()
	{
		alien1 = GameObject.Find("Alien1");
		alien2 = GameObject.Find("Alien2");
		// Replaces whatever beamorange was assigned in the inspector with the scene object of that
		// name.
		beamorange = GameObject.Find("beamorange");
	}
	
	IEnumerator Alien2spriteOn()
	{
		if(!triggered)
		{
			triggered=true;
			AO.MouseWaitIcon(true);
			// Closes the inventory through AbductionroomFunctions.menusOff, which is reached by
			// message name.
			AO.controlcenter.SendMessage("menusOff");
			
			alien2.GetComponent<SpriteTranslator>().enabled=true;
			alien1.GetComponent<SpriteTranslator>().enabled=true;
			alien2.GetComponent<BoxCollider>().enabled=true;
			beamorange.GetComponent<ParticleSystem>().Play();
			ImageEffectsRenvevik.Instance.StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 0.5f));
			AudioSource.PlayClipAtPoint(surprise, transform.position,0.4f);
			
			AudioSource.PlayClipAtPoint(lighton, transform.position,1.0f);
			
			yield return new WaitForSeconds(13.0f);	
			
			AO.controlcenter.SendMessage("alienspeak1");			
		}
	}
	
	void playsoundagain()
	{
			ImageEffectsRenvevik.Instance.StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 0.5f));
			AudioSource.PlayClipAtPoint(lighton, transform.position,1.0f);
	}
}
