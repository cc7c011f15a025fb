/*
 * Drives one patrolling probe. Each frame it either slides by dir, flipping its sprites every six
 * seconds, or, when the hiding controller reports detection while the player is not hiding, stops
 * and runs an alert-then-attack sequence. The static ChangeDir and OrigDir events of
 * ProbeMasterControl steer it toward or away from a destroyed probe. Each probe subscribes to
 * those events in Start and unsubscribes when disabled or destroyed. A probe that passes the left
 * bound or is hit by a blaster re-queues a spawn with ProbeSpawner and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ProbeAI : MonoBehaviour {

	//data
	Transform trans;
	Transform playerTrans;
	Camera cam;

	//controls
	SpriteTranslator sp;
	/// <summary>
	/// Horizontal step per frame, scaled by Time.timeScale, so -0.5 at timeScale 1 moves the probe
	/// 0.5 units left each frame, and a timeScale of 0 freezes it.
	/// </summary>
	public float dir = -0.5f;
	bool moving = true;
	/// <summary>
	/// Once the probe's x drops below this bound while patrolling, the probe removes itself and
	/// queues a replacement.
	/// </summary>
	float leftSide = -1558;
	/// <summary>
	/// Flip keeps this in step with the sprite, and during a full attack FixedUpdate compares it
	/// with playerSide to decide whether to turn.
	/// </summary>
	string facingDirection = "left";
	public GameObject laserprefab;

	//detection
	bool probeOnScreen;
	string playerSide;

	//attack
	bool canSeePlayer;
	AudioClip alertSound;
	SpriteTranslator indicatorLight;
	SpriteTranslator searchLight;
	SpriteTranslator shadow;
	Transform searchLightTrans;
	Transform searchLightCollider;
	/// <summary>
	/// Set for the whole life of PlaySearchingSound, so only one search-sound loop runs per probe.
	/// </summary>
	bool playSeachSoundTriggered;
	bool playAlertSound = true;
	bool moveTriggered;
	bool destroyed;
	bool attackTriggered;
	/// <summary>
	/// StopMoving sets this so a running Wait returns early; ProbeLooking then finds moving false
	/// and ends.
	/// </summary>
	bool cancelWait;
	
	GameObject ammut;
	ProbeSpawner probeSpawner;
	ProbeMasterControl probeMaster;
	HidingControl hidingCon;
	AmmutFireBlaster ammutFire;
	Transform firePos;

	Color32 patrolColor = new Color32(0, 255, 0, 255);
	Color32 alertedColor = new Color32(255, 255, 0, 255);
	Color32 attackColor = new Color32(255, 0, 0, 255);

	// Use this for initialization
	void Start () {

		sp = GetComponent<SpriteTranslator> ();
		cam = GameObject.Find ("Camera2d").camera;
		trans = transform;
		playerTrans = AO.player.transform;
		hidingCon = AO.player.GetComponent<HidingControl>();

		alertSound = Resources.Load("Sounds/UFO Internal/Probe_Alert1") as AudioClip;
		indicatorLight = trans.Find ("IndicatorLight").GetComponent<SpriteTranslator>();
		searchLight = trans.Find ("Created Light").GetComponent<SpriteTranslator>();
		searchLightTrans = searchLight.transform;
		searchLightCollider = searchLightTrans.Find("ProbeBeamColCont");

		shadow = trans.Find ("shadow").GetComponent<SpriteTranslator>();
		firePos = trans.Find ("ProbeFirePos").transform;
		

		probeSpawner = GameObject.Find ("Probes").GetComponent <ProbeSpawner>();
		probeMaster = probeSpawner.gameObject.GetComponent<ProbeMasterControl>();
		ammut = GameObject.Find ("Ammut");
		ammutFire = ammut.GetComponent <AmmutFireBlaster>();

		//EventHandlers
		ProbeMasterControl.ChangeDir += MoveTowardDestroyedProbe;
		ProbeMasterControl.OrigDir += ReturnToNormalDirection;

		SetPlayerSide();

		// The flag is static and shared by every probe, so each probe that starts clears any full
		// attack left over from before.
		_fullAttackTriggered = false;

	}

	void OnDisable(){
		ProbeMasterControl.ChangeDir -= MoveTowardDestroyedProbe;
		ProbeMasterControl.OrigDir -= ReturnToNormalDirection;
	}
	
	// Update is called once per frame
	void Update () {

		// While canSeePlayer stays true, MoveProbe is not called, so the probe stands still, and
		// Attack acts only once until ReturnToSearching clears attackTriggered.
		SetCanSeePlayer();
		if (canSeePlayer) {
			Attack ();
		} else {
			MoveProbe();
		}
	}

	void FixedUpdate(){
		
		SetProbeOnScreen ();
		if (probeOnScreen && !playSeachSoundTriggered) {
			StartCoroutine (PlaySearchingSound ());
		}

		// After a full attack, every probe keeps turning to face the player on each physics step,
		// because the static flag is never cleared here.
		if (fullAttackTriggered) {
			SetPlayerSide ();
			if(playerSide != facingDirection){
				Flip ();
			}
		}
	}

	private void SetProbeOnScreen(){
	
		// Viewport coordinates run from 0 to 1 on both axes inside the camera view, so a point at
		// (1.2, 0.5) counts as off screen.
		Vector3 loc = cam.WorldToViewportPoint(trans.position);
		if((loc.x < 0) || (loc.x > 1) || (loc.y < 0) || (loc.y > 1)){
			probeOnScreen = false;
		}else{
			probeOnScreen = true;
		}

	}

	private void SetPlayerSide(){
		if (playerTrans.position.x < trans.position.x) {
			playerSide = "left";
		} else {
			playerSide = "right";
		}
	}

	/// <summary>
	/// Each ChangeDir adds -0.3 and, if the destroyed probe lies to the right, takes the absolute
	/// value so this probe heads toward it; for example, -0.5 becomes -0.8, or 0.8 when the wreck
	/// is to the right.
	/// </summary>
	private void MoveTowardDestroyedProbe(){
		dir += -.3f;

		if (probeMaster.probeDestroyedCoor > trans.position.x) {
			dir = Mathf.Abs (dir);
		}

	}

	/// <summary>
	/// Reverses MoveTowardDestroyedProbe by forcing dir negative and then adding 0.3, so 0.8 or
	/// -0.8 both return to -0.5.
	/// </summary>
	private void ReturnToNormalDirection(){

		if (dir > 0) {
			dir = dir * -1;
		}

		dir += .3f;

	}

	private void SetCanSeePlayer(){
		if (!hidingCon.isHiding && hidingCon.detected) {
			canSeePlayer = true;
		} else {
			canSeePlayer = false;
		}
	}

	//search for player 
	IEnumerator PlaySearchingSound (){
		if (!playSeachSoundTriggered) {
			playSeachSoundTriggered = true;
			while (probeOnScreen) {		
				yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/UFO Internal/Probe_Searching2", .2f));
				yield return new WaitForSeconds (.75f);
			}
			playSeachSoundTriggered = false;
		}
	}

	/// <summary>
	/// Clearing moveTriggered makes the next MoveProbe call restart ProbeLooking with moving set to
	/// true again.
	/// </summary>
	void StopMoving(){
		moving = false;
		cancelWait = true;
		moveTriggered = false;

	}

	//execute search routine
	void MoveProbe(){

		if (!moveTriggered) {
			moveTriggered = true;
			moving = true;
			StartCoroutine (ProbeLooking());
		}

		float moveVal = dir * Time.timeScale;
		trans.position += new Vector3(moveVal, 0, 0);
		
		// The probe leaves both static events before Destroy, so later ChangeDir or OrigDir raises
		// no longer reach it.
		if(trans.position.x < leftSide && !destroyed) {
			destroyed = true;
			probeSpawner.AddProbeToQue();
			ProbeMasterControl.ChangeDir -= MoveTowardDestroyedProbe;
			ProbeMasterControl.OrigDir -= ReturnToNormalDirection;
			Destroy(gameObject);
		}

	}

	IEnumerator ProbeLooking(){

		// Flips once right away, then again after each full six-second Wait, until StopMoving
		// cancels the wait.
		while (moving) {
			Flip ();
			yield return StartCoroutine (Wait (6f));
		}
	}

	//Sprite Rotation
	private void Flip(){
		sp.HFlip ();
		searchLight.HFlip ();
		shadow.HFlip ();

		// Facing is read from the sprite scale after the flip. A scale.x of 1 means left: the
		// light is mirrored and its collider unrotated. Any other value places the light at
		// positive x with the collider turned 174 degrees.
		if (sp.scale.x == 1f) {
			searchLightTrans.localPosition = new Vector3(searchLightTrans.localPosition.x * -1, searchLightTrans.localPosition.y, searchLightTrans.localPosition.z);
			searchLightCollider.localEulerAngles = new Vector3(0f,0,0);
			facingDirection = "left";
		}else{
			searchLightTrans.localPosition = new Vector3(Mathf.Abs(searchLightTrans.localPosition.x), searchLightTrans.localPosition.y, searchLightTrans.localPosition.z);
			searchLightCollider.localEulerAngles = new Vector3(0f,0,174);
			facingDirection = "right";
		}
	}

	//execute attack routine
	private void Attack(){
		if (!attackTriggered) {
			attackTriggered = true;
			StopMoving();
			// Only the probe recorded as the detector flashes and plays the alert, but every probe
			// that sees the player runs the countdown.
			if(hidingCon.whichProbeDetected == gameObject)
				StartCoroutine(PlayAlertedSound());
			StartCoroutine(countdownToFullAttack());
		}
	}

	IEnumerator PlayAlertedSound(){
		indicatorLight.color = alertedColor;
		searchLight.color = alertedColor;
		playAlertSound = true;

		// The indicator flashes off and on every 0.3 s with a sound until ReturnToSearching or
		// FullAttack clears playAlertSound.
		while (playAlertSound) {
			AudioSource.PlayClipAtPoint (alertSound, Vector3.zero, .1f);
			indicatorLight.enabled = false;
			yield return new WaitForSeconds (.3f);
			indicatorLight.enabled = true;
			yield return new WaitForSeconds (.3f);
		}

	}

	/// <summary>
	/// The player gets three seconds after detection to hide; if they are hiding by then, the probe
	/// drops back to patrol colours.
	/// </summary>
	IEnumerator countdownToFullAttack(){
		yield return new WaitForSeconds (3.0f);
		if (!hidingCon.isHiding) {
			StartCoroutine (FullAttack ());
		} else {
			ReturnToSearching();
		}
	}

	/// <summary>
	/// Clearing attackTriggered lets Attack fire again if the player is still seen; movement
	/// resumes only once canSeePlayer turns false.
	/// </summary>
	void ReturnToSearching(){
		playAlertSound = false;
		indicatorLight.color = patrolColor;
		searchLight.color = patrolColor;
		attackTriggered = false;
	}

	private static bool _fullAttackTriggered = false;
	public static bool fullAttackTriggered{
		get{return _fullAttackTriggered;}
	}
	
	IEnumerator FullAttack(){
		// The full attack happens only if Ammut's blaster has not fired and this probe is within
		// 300 units of Ammut; otherwise the probe goes back to searching.
		if (!ammutFire.fired && Vector3.Distance (trans.position, ammut.transform.position) < 300) {
			InteractionDialogue.activeFnName = "FullAttackProbe";
			_fullAttackTriggered = true;
			playAlertSound = false;
			yield return null;//needed to prevent the seach light from going back to green
			AO.PlayAudioClip ("Sounds/randomEffect", .2f);
			searchLightTrans.gameObject.animation.Stop();
			searchLightTrans.localEulerAngles = Vector3.zero;
			indicatorLight.color = attackColor;
			searchLight.color = attackColor;

			hidingCon.tryingToHiding = false;
			//We want to stop anything that could cause the player to hide if the full attack has been triggered
			AO.Instance.StopPlayerCharacterMoving();
			// fire at him
			FireLaser();
		}else{
			ReturnToSearching();
		}
	}

	//fire at player
	void FireLaser (){
		GameObject running;
		// The projectile spawns at the probe's fire point with the prefab's own rotation, and
		// ProbeFire then homes it onto the player.
		running = Instantiate(laserprefab, firePos.position, laserprefab.transform.rotation) as GameObject;
		ProbeFire laserObj = running.GetComponent<ProbeFire>();
		laserObj.FireProjectile (AO.player);
	}




	/// <summary>
	/// Polls once per frame and ends early when cancelWait is set; because it resets cancelWait on
	/// entry, a cancel made before it starts is ignored.
	/// </summary>
	private IEnumerator Wait(float waitTime){
		cancelWait = false;
		float endTime = Time.time + waitTime;
		while (Time.time < endTime) {
			if(cancelWait){
				yield break;
			}

			yield return 0;
		}
		yield break;
	}
	
	/// <summary>
	/// Besides re-queuing a spawn, it reports this x position to ProbeMasterControl, which turns
	/// the other probes toward the spot.
	/// </summary>
	void DestroyFromBlaster(){

		probeSpawner.AddProbeToQue();
		ProbeMasterControl.ChangeDir -= MoveTowardDestroyedProbe;
		ProbeMasterControl.OrigDir -= ReturnToNormalDirection;
		probeMaster.ProbeDestroyed (trans.position.x);
		Destroy(gameObject);
	}

	void OnInputDown(){
		if (AO.cursor.currentPointer == "blaster") {
			// Only the blaster pointer triggers this: Ammut's AmmutFireBlaster fires at this
			// probe, passing the probe's tag along.
			AO.Instance.StartCoroutine (ammut.GetComponent <AmmutFireBlaster> ().fire (this.gameObject, this.gameObject.tag));
		}
	}
}
