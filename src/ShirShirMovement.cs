/*
 * Runs the monster's attack. Sequence repeats rounds of walking back to the left edge, idling up
 * and down there and lurching near Ammut, until the attacking flag clears. StopMovement clears
 * that flag and halts the tween, the pending head bob and this component's coroutines. The mouth
 * grenade's collider is enabled only while the head is open and the grenade sprite shows.
 * Destroyed marks the monster defeated, disables its colliders and sprites and sends it far away.
 */
using UnityEngine;
using System.Collections;

public class ShirShirMovement : MonoBehaviour {


	GameObject head; 
	SpriteTranslator headSprite; 
	SpriteAnimationTranslator body; 
	Collider grenadeInMouth; 

	bool attacking = false; 
	// Use this for initialization
	void Start () 
	{
		head = transform.Find("MonsterHead").gameObject; 
		headSprite = head.GetComponent<SpriteTranslator>(); 

		body = transform.Find("MonsterBody").GetComponent<SpriteAnimationTranslator>(); 

		grenadeInMouth = GameObject.Find("GrenadeInMonsterMouth").collider; 
	}

	public void Destroyed()
	{
		ObjectstatesSETRuralArea.Instance.defeatedMonster = true; 

		head.collider.enabled = false; 
		body.collider.enabled = false; 
		GameObject.Find("GrenadeInMonsterMouth").GetComponent<SpriteTranslator>().enabled = false; 
		AO.TurnOffTriggerCollider("GrenadeInMonsterMouth"); 
		AO.TurnOffTriggerCollider("ShoveGrenadeDetector"); 

		headSprite.enabled = false; 
		body.GetComponent<SpriteTranslator>().enabled = false; 

		StopMovement(); 

		// transform.Find searches only direct children, so the body's parent is this monster,
		// which goes to (-5000, -5000, -5000).
		body.transform.parent.position = new Vector3(-5000f,-5000,-5000); 
	}
	public void StopMovement()
	{
		head.collider.enabled = false; 
		attacking = false; 

		body.StopAnimation(); 
		// Sequence runs on whichever component started it, so its loop ends through the cleared
		// flag, while this call stops the moves it started here.
		StopAllCoroutines();
		iTween.Stop(gameObject); 
		CancelInvoke("headBobbing"); 
	}

	void playWalkAni()
	{
		body.PlayAnim("ShirshirBodyani"); 
	}

	void StopWalkAni()
	{
		body.StopAnimation(); 
	}

	public IEnumerator Sequence()
	{
		attacking = true; 
		head.collider.enabled = true; 

		while(attacking)
		{
			yield return StartCoroutine(ReturnToLeft()); 
			yield return StartCoroutine(IdleLeft()); 
			yield return StartCoroutine(lurchAtAmmut()); 

		}

	}

	public void StartHeadBob()
	{
		// The tween's oncomplete calls StartHeadBob again after a random 0.3 to 1 second pause, so
		// bobbing repeats until StopMovement cancels both.
		Invoke("headBobbing",Random.Range(.3f,1f));
	}

	void headBobbing()
	{
		float newx =  head.transform.localPosition.x;
		float newy = head.transform.localPosition.y; 
		
		
		// x alternates between 89 and 100 and y between 131 and 124; any other starting value
		// moves to 89 and 131.
		if(newx == 89f) 	{ newx = 100f; }
		else { newx = 89f; }
		
		if(newy == 131f) 	{ newy = 124f; }
		else { newy = 131f; }
		
		iTween.MoveTo(head,iTween.Hash("islocal",true,  "x",newx, "y",newy, "time", 1, "oncomplete","StartHeadBob", "oncompletetarget",gameObject));
	}

	IEnumerator lurchAtAmmut()
	{
		Vector3 ammutPos = AO.player.transform.position; 
		// Aims 100 short of Ammut in x and z, so Ammut at (500, 2, 300) gives (400, 2, 200).
		ammutPos = new Vector3(ammutPos.x-100f, ammutPos.y, ammutPos.z-100f); 
		// Integer Random.Range excludes the top, so this value is 270 to 289.
		int time = Random.Range(270,290); 
		playWalkAni(); 
		HeadOpen(); 
		AO.PlayAudioClip("Sounds/SETRural/Shir-shir1"); 
		yield return StartCoroutine(AO.Instance.MoveObjTowards(transform, ammutPos, time)); 
		StopWalkAni(); 
	}

	IEnumerator ReturnToLeft()
	{
		Vector3 returnPos = new Vector3(-5550f,2f,219f); 
		playWalkAni(); 
		HeadClosed(); 
		yield return StartCoroutine(AO.Instance.MoveObjTowards(transform, returnPos, 250)); 
		StopWalkAni(); 
	}

	public IEnumerator ReturnToStart()
	{
		head.collider.enabled = false; 
		yield return null; 
		head.transform.localPosition = new Vector3(100f,124.0007f,-.99999f); 
		yield return StartCoroutine(ReturnToLeft()); 
		head.collider.enabled = true; 
	}

	IEnumerator IdleLeft()
	{
		Vector3 topPos = new Vector3(-5550f,2f,240f); 
		Vector3 botPos = new Vector3(-5550f,2f,205f); 
		playWalkAni(); 
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(topPos, gameObject,2f)); 
		StopWalkAni(); 
		yield return new WaitForSeconds(2f); 
		playWalkAni(); 
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(botPos, gameObject,2f)); 
		StopWalkAni(); 

		// With no grenade showing, the head opens and shuts once with a small sound.
		if(!grenadeInMouth.GetComponent<SpriteTranslator>().enabled)
		{
			HeadOpen(); 
			AO.PlayAudioClip("Sounds/SETRural/shirshirSmall"); 
			yield return new WaitForSeconds(.5f); 
			HeadClosed(); 
		}
		yield return new WaitForSeconds(1f); 
	}

	void HeadOpen()
	{
		if(grenadeInMouth.GetComponent<SpriteTranslator>().enabled)
		{
			grenadeInMouth.enabled = true; 
		}
		headSprite.SetSprite("headOpen");  
	}

    public void HeadClosed()
    {
		headSprite.SetSprite("headClosed"); 
		grenadeInMouth.enabled = false; 
    }
}
