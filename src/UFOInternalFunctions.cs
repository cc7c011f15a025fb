/*
 * Holds the scripted actions for the UFO interior: dialogue checks, part collection, force fields,
 * the airlock door and the holding-cell steps. Other code reaches them through a static Instance
 * that is set while the component is enabled. Start looks up Ammut, the ObjectstatesUFOInternal on
 * Control Center and six end-of-sequence triggers, and CheckParts later enables those triggers.
 * Many methods set InteractionDialogue.activeFnName before speaking a numbered line. Many also
 * branch on SaveSystemV1.Instance.saveLoaded to skip dialogue, sounds or fades when restoring a
 * save. Coroutine methods must be run through StartCoroutine, and several chain each other, such
 * as GotPart into CheckParts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UFOInternalFunctions : MonoBehaviour {
	GameObject ammut;
	GameObject room2bak;
	ObjectstatesUFOInternal states;
	GameObject room1endTrig, room1endTrigLeft, room2endTrig, room2endTrigLeft, room3endTrig, room3endTrigLeft;

	private static UFOInternalFunctions instance;
	/// <summary>
	/// Keeps the StartFlicker loop running. BikSuccessfulForceFieldDeactivate clears it and nothing
	/// here sets it back, so any later StartFlicker run ends at once.
	/// </summary>
	bool flickering = true;
	private static Dictionary<string, int> bup;

	/// <summary>
	/// Null whenever this component is disabled.
	/// </summary>
	public static UFOInternalFunctions Instance
	{
		get
		{
			return instance;
		}
	}
	
	void OnEnable() {
		instance = this;
	}
	
	void OnDisable() {
		instance = null;
	}

	// Use this for initialization
	void Start () {
		ammut = GameObject.Find("Ammut");
		// GotPart and CheckParts use this reference, while the mouse-hand handlers read
		// ObjectstatesUFOInternal.Instance instead.
		states = GameObject.Find("Control Center").GetComponent<ObjectstatesUFOInternal>();
		room1endTrig = GameObject.Find("EndActionSequenceTriggerRoom1");
		room1endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom1Left");
		room2endTrig = GameObject.Find("EndActionSequenceTriggerRoom2");
		room2endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom2Left");
		room3endTrig = GameObject.Find("EndActionSequenceTriggerRoom3");
		room3endTrigLeft = GameObject.Find("EndActionSequenceTriggerRoom3Left");
	}
	
	void BriberioExteriormouseHand() {
		InteractionDialogue.activeFnName = "BriberioExteriormouseHand";
		
		// exiting airlock scene
		if (!ObjectstatesUFOInternal.Instance.exitUfo ) {
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "1"));
		}
	}
	
	void AirlockDoormouseHand() {
		InteractionDialogue.activeFnName = "AirlockDoormouseHand";
		
		// The line is given only while entryPortUnlocked is below 4.
		if (ObjectstatesUFOInternal.Instance.entryPortUnlocked < 4) {
			StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "1"));
		}
	}

	public IEnumerator DisableAccessPanel() {
		// Finishes only after the zoomed access panel's Off coroutine has completed.
		yield return StartCoroutine(GameObject.Find("ForceFieldAccessPanelZoomed").GetComponent<ZoomedInteractionToggle>().Off());
	}

	/// <summary>
	/// Each call adds one to partsCollected whatever the part, so an unknown or repeated name still
	/// counts toward the 3 that CheckParts looks for.
	/// </summary>
	public IEnumerator GotPart(string part) {
		InteractionDialogue.activeFnName = "GotPart";
		
		switch (part) {
		case "PlasmaCoupling":
			states.plasmaCoupling = true;
			break;
		case "infusers":
			states.infusers = true;
			break;
		case "fuel":
			states.fuel = true;
			break;
		}
		states.partsCollected++;
		yield return StartCoroutine(CheckParts());
	}
	
	public IEnumerator CheckParts() {
		// Exact match, so only the call that brings the count to 3 sets exitUfo, enables the six
		// end triggers and stops the probes; counts above 3 skip this block.
		if (states.partsCollected == 3) {
			states.exitUfo = true;
			
			if (!SaveSystemV1.Instance.saveLoaded) {
				// give "we got all the parts, return to shuttle and take off"
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "4"));
			}
			
			room1endTrig.GetComponent<BoxCollider>().enabled = true;
			room1endTrigLeft.GetComponent<BoxCollider>().enabled = true;
			room2endTrig.GetComponent<BoxCollider>().enabled = true;
			room2endTrigLeft.GetComponent<BoxCollider>().enabled = true;
			room3endTrig.GetComponent<BoxCollider>().enabled = true;
			room3endTrigLeft.GetComponent<BoxCollider>().enabled = true;
			
			// turn off probes
			GetComponent<UFOInternal_StateMethods>().StopProbes();
		}
		
		// When not restoring a save, reports what is missing. The general reminder plays while
		// under 3 parts, then one line per missing flag in plasma coupling, infusers, fuel order,
		// each waiting for the last. For example, with only fuel collected, dialogue keys 0, 1 and
		// 2 play.
		if (!SaveSystemV1.Instance.saveLoaded) {
			if (states.partsCollected < 3) {
				//give "return with all planetary energy core parts"
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "0"));
			}
			if (!states.plasmaCoupling) {
				//give message "the force field is down, but there is still the Plasma Coupling to find."
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "1"));
			}
			if (!states.infusers) {
				//give message "the energy infusers still need to be recovered"
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "2"));
			}
			if (!states.fuel) {
				//give message "we need more energy to escape" & "the energy core needs to be retrieved."
				yield return StartCoroutine(InteractionDialogue.Instance.Speak("Ammut", "3"));
			}
			// This sits inside the save check, so a loaded save keeps its music.
			if (states.partsCollected == 3) {
				AO.Instance.FadeOutBackgroundMusic(2.0f);
			}
		}
	}

	void gametronbegin() {

	}

	public void TurnOnHoleandWires() {
		GameObject.Find("AirlockPADHole").GetComponent<SpriteTranslator>().enabled = true;
		GameObject.Find("AirlockPADHole").collider.enabled = true;
		GameObject wires = GameObject.Find("SingleWires");
		// Iterates only the direct children of SingleWires. Each child gets its sprite enabled,
		// its electric particles played if it has a WireElectricMeshParticle child, and a TurnOn
		// message sent down its hierarchy.
		foreach (Transform wire in wires.transform) {
			wire.gameObject.GetComponent<SpriteTranslator>().enabled = true;
			if (wire.Find("WireElectricMeshParticle") != null) {
				wire.Find("WireElectricMeshParticle").GetComponent<ParticleSystem>().Play();
			}
			wire.gameObject.BroadcastMessage("TurnOn");
		}
	}

	public IEnumerator OpenDoor() {
		GameObject tempAirLock = GameObject.Find("AirlockDoor");
		Transform avoidObj = tempAirLock.transform.Find("activeAvoidanceObject");
		// Started without waiting, so the obstacle move runs alongside the 2-second pause below.
		StartCoroutine(avoidObj.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(200));
		if(!SaveSystemV1.Instance.saveLoaded){
		AO.PlayAudioClip("Sounds/ForceFieldFadeOut",0.3f);
		}
		// The colliders stay on for the first 2 seconds. The sprite then fades over 2 more seconds
		// before its animation is stopped and it is turned off.
		yield return new WaitForSeconds(2f);
		avoidObj.collider.enabled = false;
		tempAirLock.collider.enabled = false;
		AO.Instance.FadeOutSprite("AirlockDoorSprite", 2);
		yield return new WaitForSeconds(2);
		
		GameObject.Find("AirlockDoorSprite").GetComponent<SpriteAnimationTranslator>().StopAnimation();
		AO.TurnOffSprite("AirlockDoorSprite");
	}
	
	/// <summary>
	/// The Restart menu item in destroyMenuClicksUFO also calls this.
	/// </summary>
	public void AirlockUpperTrigger() {
		
		// set state for Quadrant1
		SceneStatesController.Instance.SetState("Quadrant1");
	}
	
	public void DeathSequence() {
		InteractionDialogue.activeFnName = "DeathSequence";
		SequenceController.Instance.StartSequence("DeathSequence");
	}
	
	public IEnumerator TripWire() {
		InteractionDialogue.activeFnName = "TripWire";
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(0.5f);
		SequenceController.Instance.StartSequence("TripWire");
	}
	
	/// <summary>
	/// Ends a holding-cell step with a 2-second fade-in and then clears the wait icon; when
	/// restoring a save it does nothing.
	/// </summary>
	public IEnumerator EndHoldingCellParts( ) {
		if(!SaveSystemV1.Instance.saveLoaded){
			AO.Instance.FadeIn(2);
			yield return new WaitForSeconds(2f);
			AO.MouseWaitIcon(false);
		}
	}
	
	public void HoldingCellPart1() {
		AO.PlayAudioClip("Music/UFOInternalSwitchToBik");
		StartCoroutine(EndHoldingCellParts());
	}
	
	public void HoldingCellPart2() {
		GameObject.Find("ForceField1").GetComponent<Interactor>().objectState = 2;
		// Started by name so that StopCoroutine("StartFlicker") in
		// BikSuccessfulForceFieldDeactivate can stop it; Unity's string overload stops only
		// coroutines started by name.
		StartCoroutine("StartFlicker");
	}
	
	public void HoldingCellPart4() {
		AO.TurnOffTriggerCollider("HoldingCellBlocker");
		StartCoroutine(forcefield1Off());
		
		// Music plays here only when restoring a save; BikSuccessfulForceFieldDeactivate plays the
		// same track itself.
		if (SaveSystemV1.Instance.saveLoaded){
			HoldingCellBikEscapeMusicPlay();
		}
		StartCoroutine(EndHoldingCellParts( ));
	}
	
	public IEnumerator StartFlicker() {
		GameObject forceField1 = GameObject.Find("ForceField1");
		Collider col = forceField1.collider;
		SpriteTranslator sp = forceField1.GetComponent<SpriteTranslator>();
		SpriteTranslator controlLight = GameObject.Find("FieldControlLightBlockersLeft").GetComponent<SpriteTranslator>();
		
		// Each pass takes 3.3 seconds (0.5 + 0.2 + 0.2 + 2 + 0.2 + 0.2) and ends with the field
		// on. The control light shows whenever the field is off. flickering is checked only
		// between passes, while StopCoroutine halts the loop mid-pass.
		while (flickering) {
			col.enabled = false;
			sp.enabled = false;
			controlLight.enabled = true;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(0.5f);
			col.enabled = true;
			sp.enabled = true;
			controlLight.enabled = false;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(0.2f);
			col.enabled = false;
			sp.enabled = false;
			controlLight.enabled = true;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(0.2f);
			col.enabled = true;
			sp.enabled = true;
			controlLight.enabled = false;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(2f);
			col.enabled = false;
			sp.enabled = false;
			controlLight.enabled = true;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(0.2f);
			col.enabled = true;
			sp.enabled = true;
			controlLight.enabled = false;
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff", 0.5f);
			yield return new WaitForSeconds(0.2f);
		}
		
		yield break;
	}
	
	public void MoveAlienAndProbeCellPart1() {
		Transform probeStaticCnter = GameObject.Find("ProbeHoldingCell").transform;
		// Turns on the static probe, then moves the alien to its target before enabling its follow
		// AI.
		probeStaticCnter.Find("ProbeStatic").GetComponent<StaticProbeHover>().turnOnProbe();
		
		Transform alien = GameObject.Find("AlienHoldingCell").transform;
		alien.position = GameObject.Find("AlienHoldingCellTarget").transform.position;
		alien.GetComponent<AIFollowNew>().enabled = true;
	}

	public IEnumerator BikSuccessfulForceFieldDeactivate() {
		// Clearing the flag and stopping the coroutine before forcefield1Off keeps the flicker
		// from switching the field back on after it goes off.
		SceneStatesController.Instance.OverrideStateName("HoldingCell", "4");
		flickering = false;
		StopCoroutine("StartFlicker");
		StartCoroutine(forcefield1Off());
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1f);
		
		// After the 1-second pause, plays the escape music, sets achievement 3 and starts the
		// first escape sequence without waiting for it. The wait icon stays on.
		HoldingCellBikEscapeMusicPlay();
		
		Achievements.Instance.SetAchievement(3);
		// BikEscapeCellTrigger1 sequence
		StartCoroutine(GameObject.Find("BikEscapeCellTrigger1").GetComponent<BikEscapeCellTrigger1>().BikEscapeSequence1());
	}
	
	public void HoldingCellBikEscapeMusicPlay() {
		AO.Instance.ChangeBackgroundMusic("Music/UFOInternalBikFreeOfCell-V2");
	}

	public IEnumerator ThrowFoodAtConsoleState5() {
		InteractionDialogue.activeFnName = "ThrowFoodAtConsoleState5";
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(2f);
		yield return StartCoroutine(InteractionDialogue.Instance.Speak("Bik", "1"));
		AO.MouseWaitIcon(false);
	}

	public IEnumerator forcefield1Off() {
		GameObject forceField1 = GameObject.Find("ForceField1");
		GameObject forcefieldColinner = forceField1.transform.Find("ForceField1WalkingCol").gameObject;
		yield return null ; // For some reason this needs to wait at least 1 frame. It failed tests at 0 yields...
		yield return StartCoroutine(forcefieldColinner.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(200)); // <-- This should update the obstacle and remove it from the graph
		// Unlike forcefield2Off, this also disables the outer collider and stays silent when
		// restoring a save.
		forcefieldColinner.collider.enabled = false;
		//Remove collider to force field...
		forceField1.collider.enabled = false;
		//Remove Sprite...
		forceField1.GetComponent<SpriteTranslator>().enabled = false;
		//Turn on side lights...
		GameObject.Find("FieldControlLightBlockersLeft").GetComponent<SpriteTranslator>().enabled = true;
		if (!SaveSystemV1.Instance.saveLoaded){
			AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff",0.5f);
		}
	}
	
	public IEnumerator forcefield2Off() {
		GameObject forceField2 = GameObject.Find("ForceField2");
		GameObject forcefieldColinner = forceField2.transform.Find("ForceField2WalkingCol").gameObject;
		yield return null ; // For some reason this needs to wait at least 1 frame. It failed tests at 0 yields...
		yield return StartCoroutine(forcefieldColinner.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(200)); // <-- This should update the obstacle and remove it from the graph
		forcefieldColinner.collider.enabled = false;
		//Turn on side lights...
		GameObject.Find("FieldControlLightBlockersRight").GetComponent<SpriteTranslator>().enabled = true;
		//Remove Sprite...
		forceField2.GetComponent<SpriteTranslator>().enabled = false;
		AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff",0.5f);
	}
	
	public IEnumerator forcefield2On() { // force field2 off turns collider off, wait to turn on until it is placed back on.
		GameObject forceField2 = GameObject.Find("ForceField2");
		GameObject forcefieldColinner = forceField2.transform.Find("ForceField2WalkingCol").gameObject;
		// The collider is enabled before the obstacle moves by -200, which reverses
		// forcefield2Off.
		forcefieldColinner.collider.enabled = true;
		yield return null ; // For some reason this needs to wait at least 1 frame. It failed tests at 0 yields...
		yield return StartCoroutine(forcefieldColinner.GetComponent<DynamicGridObstacleRenvevikVer>().ManualUpdateMoveZ(-200)); // This is move z -200 for the turn on
		
		//Turn off side lights...
		GameObject.Find("FieldControlLightBlockersRight").GetComponent<SpriteTranslator>().enabled = false;
		//Add Sprite...
		forceField2.GetComponent<SpriteTranslator>().enabled = true;
		AO.PlayAudioClip("Sounds/UFO Internal/ForceFieldOnOff",0.5f);
	}
	
	/// <summary>
	/// Rebuilds the state where both fields are down: both fields off, access panel at object state
	/// 1, escape music only when restoring a save, then the fade-in.
	/// </summary>
	public void HoldingCellPart6() {
		GetComponent<SceneStatesController>().OverrideStateName("HoldingCell", "6");
		ammut.transform.localEulerAngles = new Vector3(90, 0, 0);
		if (SaveSystemV1.Instance.saveLoaded) {
			HoldingCellBikEscapeMusicPlay();
		}
		StartCoroutine(forcefield1Off());
		StartCoroutine(forcefield2Off());
		GameObject.Find("HoldingCellForeFieldControlAccessPanel").GetComponent<Interactor>().objectState = 1;
		StartCoroutine(EndHoldingCellParts( ));
	}
	
	public IEnumerator endHoldingCell() {
		InteractionDialogue.activeFnName = "endHoldingCell";
		AO.MouseWaitIcon(true);
		// If the gameboy or backpack sprite is still shown, Bik speaks and then walks toward the
		// gameboy unawaited, and the fade-out starts right after the speech.
		if(GameObject.Find("gameboy").GetComponent<SpriteTranslator>().enabled || GameObject.Find("Backpack").GetComponent<SpriteTranslator>().enabled) {
			yield return StartCoroutine(InteractionDialogue.Instance.SpeakEvent("Bik" , "1"));
			AO.Instance.AIWalkToPointNoYield(GameObject.Find("gameboy").transform.position);
		}
		AO.Instance.FadeOut(2.0f );
		yield return new WaitForSeconds(2.0f);
		// After the 2-second fade, switches to AmmutShowDown through the SceneStatesController on
		// the control center.
		AO.controlcenter.GetComponent<SceneStatesController>().SetState("AmmutShowDown");
	}
}
