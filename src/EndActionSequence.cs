/*
 * Runs the scripted end of the first part of the scene, from entering one of six room triggers to
 * Ammut's capture. Start caches the triggers, both probe groups and Ammut's two target points by
 * scene name. Sequence moves the probes to the entered room and shuts all six triggers. Part2 and
 * Part3 then walk Ammut, pan the camera, fire the probes and load the HoldingCell state. The two
 * static fields hold this progress outside the component and are reset in Start unless a save was
 * loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndActionSequence : DefaultEventSequence {
	
	/// <summary>
	/// Name of the trigger that was entered; Sequence compares it with the six trigger names, so an
	/// empty or unknown value leaves both probe groups where they are.
	/// </summary>
	static public string roomName = string.Empty;
	
	GameObject room1endTrig, room1endTrigLeft, room2endTrig, room2endTrigLeft, room3endTrig, room3endTrigLeft, probesEndPart1Right, probesEndPart1Left;
	Transform ammutTargLeftPt1, ammutTargRightPt1;
	static public bool EndActionSeqTriggered = false;

	// Use this for initialization
	void Start () {
		room1endTrig = GameObject.Find("EndActionSequenceTriggerRoom1");
		room1endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom1Left");
		room2endTrig = GameObject.Find("EndActionSequenceTriggerRoom2");
		room2endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom2Left");
		room3endTrig = GameObject.Find("EndActionSequenceTriggerRoom3");
		room3endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom3Left");
		probesEndPart1Left = GameObject.Find("ProbesEndofFirstPartLeft");
		probesEndPart1Right = GameObject.Find("ProbesEndofFirstPart");
		ammutTargLeftPt1 = GameObject.Find ("AmmutTargEndLeftpt1").transform;
		ammutTargRightPt1 = GameObject.Find ("AmmutTargEndRightpt1").transform;

		// With no save loaded, both statics are cleared; after a load they keep their restored
		// values, because static fields are not reset with the scene.
		if (!SaveSystemV1.Instance.saveLoaded) {
			EndActionSeqTriggered = false;
			roomName = string.Empty;
		}

	}
		
	
	/// <summary>
	/// Each roomNTrig puts both probe groups at fixed local positions for its room; y and z are the
	/// same for all three rooms, and only x changes.
	/// </summary>
	void room1Trig (){
		probesEndPart1Right.transform.localPosition = new Vector3 (368.6251f, 3.572712f, 798.3055f);
		probesEndPart1Left.transform.localPosition = new Vector3 (-663.4598f, 3.572712f, 798.3055f);
	}
	void room2Trig (){
		probesEndPart1Right.transform.localPosition = new Vector3 (1086.616f, 3.572712f, 798.3055f);
		probesEndPart1Left.transform.localPosition = new Vector3 (269.9232f, 3.572712f, 798.3055f);
	}
	
	void room3Trig (){
		probesEndPart1Right.transform.localPosition = new Vector3 (2517.551f, 3.572712f, 798.3055f);
		probesEndPart1Left.transform.localPosition = new Vector3 (1627.426f, 3.572712f, 798.3055f);
	}
	
	IEnumerator Sequence ()
	{
		AO.Instance.ChangeBackgroundMusic("Music/PartsCollected");

		EndActionSeqTriggered = true;
		
		// The Right and Left triggers of a room lead to the same placement; for example,
		// EndActionSequenceTriggerRoom2Left calls room2Trig, the same as
		// EndActionSequenceTriggerRoom2.
		switch (roomName) {
		case "EndActionSequenceTriggerRoom1":
			room1Trig();
			break;
		case "EndActionSequenceTriggerRoom1Left":
			room1Trig();
			break;
		case "EndActionSequenceTriggerRoom2":
			room2Trig();
			break;
		case "EndActionSequenceTriggerRoom2Left":
			room2Trig();
			break;
		case "EndActionSequenceTriggerRoom3":
			room3Trig();
			break;
		case "EndActionSequenceTriggerRoom3Left":
			room3Trig();
			break;	
		}

		// All six colliders are disabled after the probes are placed, so no trigger in any room
		// can start the sequence again.
		room3endTrig.collider.enabled = false;
		room3endTrigLeft.collider.enabled = false;
		room1endTrig.collider.enabled = false;
		room1endTrigLeft.collider.enabled = false;
		room2endTrig.collider.enabled = false;
		room2endTrigLeft.collider.enabled = false;

		AO.MouseWaitIcon (true);

		
		GameObject.Find("ProbesEndofFirstPart").BroadcastMessage("StartHover");
		GameObject.Find("ProbesEndofFirstPartLeft").BroadcastMessage("StartHover");

		// The walk starts without waiting, and the yield below holds until Ammut reaches the left
		// point.
		AO.Instance.AIWalkToPointNoYield (ammutTargLeftPt1.position);
		AO.player.GetComponent<HidingControl> ().tryingToHiding = false;
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Ammut"));
		
	}
	
	IEnumerator Part2 ()
	{
		AO.Instance.AIWalkToPointNoYield (ammutTargRightPt1.position);
		AO.MouseWaitIcon (true);
		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("Ammut"));
		// The follow script is switched off before the scripted pan, which moves the camera 100
		// units along x, keeps its z, and takes 2 seconds.
		Camera.main.gameObject.GetComponent<SmoothFollowDepthX>().enabled = false;
		
		AO.Instance.Face("Ammut", "Right");
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(Camera.main.transform.position.x + 100, Camera.main.transform.position.z), 2.0f));
		InteractionDialogue.SetActiveObject(GameObject.Find ("ProbesEndofFirstPart"));

	}
	
	IEnumerator Part3 ()
	{
		AO.MouseWaitIcon (true);
		
		AO.Instance.PlayCharacterAnim(AO.player, "AmmutGunRaise");
		// One second for the gun-raise animation, then one extra frame before the right probe
		// group fires.
		yield return new WaitForSeconds (1f);
		yield return null; 
		probesEndPart1Right.BroadcastMessage("Fire");
		yield return new WaitForSeconds (0.5f);
		// The electrified effect is spawned at the AmmutShocked marker's position and rotation.
		GameObject ElecPar= GameObject.Find ("AmmutShocked");
		GameObject AmmutElectrified = Resources.Load ("PreFabs/UFOInternal/AmmutElectrified") as GameObject;
		
		Instantiate (AmmutElectrified, ElecPar.transform.position, ElecPar.transform.rotation);
		AudioClip sound = Resources.Load ("Sounds/blip3short") as AudioClip;
		AudioSource.PlayClipAtPoint (sound, transform.position, 1.0f);
		yield return new WaitForSeconds (2f);
		
		AO.Instance.Face ("Ammut", AO.FacingDir.Right);
		yield return InteractionDialogue.Instance.SpeakSp ("Ammut", "!");
		AO.player.animation.Play ("AmmutFallOverStunned");
		yield return new WaitForSeconds (2f);
		AO.Instance.FadeOutBackgroundMusic(3.0f);
		AO.Instance.NPCWalkToPointNoYield (ammutTargRightPt1.position, "AlienUNUSED");
		AO.Instance.FadeOut (3f);
		yield return new WaitForSeconds (3.0f);	
		
		// Setting HoldingCell state 1 raises stateLoading; the loop yields one frame at a time
		// until it clears, and only then does the screen fade back in.
		AO.controlcenter.GetComponent<SceneStatesController> ().SetState ("HoldingCell", "1");
		
		while (SceneStatesController.stateLoading) {
			yield return null;
		}
		
		AO.Instance.FadeIn (2f);
		SoundEffects.PlayAudioClip("Sounds/UFO Internal/BikInCellIntro", 0.5f);
		 
		yield return new WaitForSeconds (2f);
		// The scene ends with an autosave under UFOEscape, 2 seconds after the cell intro sound
		// starts.
		SaveSystemV1.Instance.AutoSaveNoYield("UFOEscape");
	}
	
	
	public override void AfterExit ()
	{
	
	}

}
