/*
 * Tracks the hide state of the object it sits on and plays its death sequence. TryHiding starts
 * the named Hide coroutine, which waits for the walk to end before locking movement and setting
 * isHiding; CancelHide stops that coroutine, clears the state and re-enables walking. Setting
 * isHiding always clears detected, and setting it false switches back to regular walking. A
 * trigger contact either records the detecting probe or starts a one-shot death sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HidingControl : MonoBehaviour
{
	private AIFollowNew playerAI;
	
	public GameObject currentlyHidingBehindObject;
	
	
	private bool _isHiding = false;
	
	private bool _tryingToHiding = false;

	public bool detected = false;

	private bool deathTriggered = false;
	
	public GameObject whichProbeDetected = null;
	
	
	private GameObject explosion;
	private GameObject armLeft;
	private GameObject armRight;
	
	public bool playerDead = false;
	
	
	public bool isHiding{
	
		get{
			return _isHiding;
		}
		
		// Every assignment resets detected, so an earlier sighting does not carry into a new hide.
		// Only false triggers RegularWalking.
		set{
		
			_isHiding = value;
			
			detected = false;
			
			if(!value)
			{
				AO.controlcenter.GetComponent<UFOInternal_StateMethods>().RegularWalking();
			}						
		}
	}
	
	public bool tryingToHiding{
	
		get{
			return _tryingToHiding;
		}
		
		set{
			
			_tryingToHiding = value;
		}
	}
	
	
	/// <summary>
	/// Started by string name so that CancelHide can stop it with StopCoroutine("Hide").
	/// </summary>
	public void TryHiding(GameObject objectToHideBehind){
		
		_tryingToHiding = true;
		StartCoroutine("Hide", objectToHideBehind);
	}
	
	
	void Start()
	{
		playerAI = AO.player.GetComponent<AIFollowNew>();
		


	}
	
	
	/// <summary>
	/// Returns at once when already hiding. Otherwise it waits half a second, then polls while
	/// playerAI.moving is true and the attempt is still wanted. It crouches, sets isHiding and
	/// locks walking only if tryingToHiding survived the wait.
	/// </summary>
	IEnumerator Hide(GameObject objectToHideBehind){
		
		if(isHiding){

			yield break;
		}
		
		yield return new WaitForSeconds(0.5f);
		
		while(playerAI.moving && tryingToHiding){
			yield return null;
		}
		
		
		if(tryingToHiding){
			AO.controlcenter.GetComponent<UFOInternal_StateMethods>().NoBlasterWalkingCrouched();
			
			isHiding = true;
			
			detected = false;
		
			currentlyHidingBehindObject = objectToHideBehind;
			AO.Instance.StopPlayerCharacterMoving();
			AO.Instance.DisablePlayerCharacterWalking();

		}
	}
	
	
	/// <summary>
	/// Clearing tryingToHiding also ends a Hide loop that is still polling. Setting isHiding false
	/// clears detected and restores regular walking.
	/// </summary>
	public void CancelHide(){

		StopCoroutine("Hide");
		
		tryingToHiding = false;
		
		currentlyHidingBehindObject = null;

		isHiding = false;
		
		AO.Instance.EnablePlayerCharacterWalking();

	}
	
	
	void OnTriggerEnter(Collider obj) {
	
		if(obj.name == "ProbeBeamCol"){
			
			// The probe is taken as the great-grandparent of the ProbeBeamCol collider, so that
			// hierarchy depth is required.
			whichProbeDetected = obj.transform.parent.parent.parent.gameObject;
			
			detected = true;
		}
		
		
		// deathTriggered makes the sequence start only once, even when several harmful colliders
		// touch.
		if(obj.gameObject.tag == "CanHurtPlayer" && deathTriggered == false){
		
			deathTriggered = true;
			
			StartCoroutine(DeathSequence());
		}
	}
	
	
	public void ForceStartDeath(){
		deathTriggered = true;
		AO.MouseWaitIcon(true);
		StartCoroutine(DeathSequence());
	}
	
	
	public IEnumerator DeathSequence()
	{	
		
		playerDead = true;
		AO.MouseWaitIcon(true);
		transform.Find("ArmContainer/Arm").GetComponent<SpriteTranslator>().enabled = false;
		explosion = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		

		
		armLeft = transform.Find("ArmLeft").gameObject;
		armRight = transform.Find("ArmRight").gameObject;
		armLeft.GetComponent<SpriteTranslator>().enabled = true;
		armRight.GetComponent<SpriteTranslator>().enabled = true;

		GetComponent<SpriteTranslator>().enabled = false;
		
		Instantiate(explosion, transform.position, transform.rotation);
		
		// Each of the 95 steps moves the left arm 2 units in -x and +z and the right arm 2 units
		// in +x, and turns each arm 4 degrees. That totals 190 units and 380 degrees. Each step
		// waits at least 0.01 s, so the frame rate sets the duration.
		for(int n = 0; n < 95; n++){
			armLeft.transform.position = new Vector3(armLeft.transform.position.x - 2f, armLeft.transform.position.y, armLeft.transform.position.z + 2f);
			armRight.transform.position = new Vector3(armRight.transform.position.x + 2f, armRight.transform.position.y, armRight.transform.position.z);
			armLeft.transform.Rotate(new Vector3(0f, 0f, 4f));
			armRight.transform.Rotate(new Vector3(0f, 0f, -4f));
			yield return new WaitForSeconds(0.01f);
		}
		
		armLeft.GetComponent<SpriteTranslator>().enabled = false;
		armRight.GetComponent<SpriteTranslator>().enabled = false;

		// The death menu opens only after the arm animation finishes.
		MainMenuEx2d.Instance.deathMenu();
		
	}
	
}
