/*
 * Cutscene in which the holding-cell alien and its probe are placed at a target spot, walk through
 * the lowered second forcefield, push, then walk off and fade out. BringIn takes the camera off
 * its follow target and pans it to the cell. SequenceEnd pans the camera back, sets the
 * HoldingCell scene state to "2" and chains straight into the bridge sequence. AfterExit autosaves
 * under UFOEscape.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class AliensBringInAmmut : DefaultEventSequence {

	IEnumerator BringIn(){
		Transform probeHoldingCell = GameObject.Find ("ProbeHoldingCell").transform;
		probeHoldingCell.Find ("ProbeStatic").GetComponent<StaticProbeHover>().turnOnProbe();
		
		Transform alien = GameObject.Find("AlienHoldingCell").transform;
		alien.position = GameObject.Find("AlienHoldingCellTarget").transform.position;
		alien.GetComponent<AIFollowNew>().enabled = true;
		
		
		AO.Instance.DisableCameraFollow();
		Transform cam = Camera.main.transform;
		
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1f);
		// The pan target is x 2892 and 50 units past the camera's current z, reached over 2.5
		// seconds.
		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(2892f, cam.position.z + 50f), 2.5f));
		yield return StartCoroutine(UFOInternalFunctions.Instance.forcefield2Off());
		yield return new WaitForSeconds(0.5f);
		
		// The walk is started without waiting. The fixed 2.5 second pause lets it get under way
		// before WaitForCharacterToMove is awaited.
		AO.Instance.NPCWalkToPointNoYield(new Vector3(2809.8f, 2f, 1095.8f), "AlienHoldingCell");
		yield return new WaitForSeconds(2.5f);		
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("AlienHoldingCell"));
		
		AO.Instance.Face("AlienHoldingCell", AO.FacingDir.Left);
		AO.Instance.PlayCharacterAnim(alien.gameObject, "UFO_Alien_SidePush");
		yield return new WaitForSeconds(2f);
		AO.Instance.StopCharacterAnim(alien.gameObject);
		
		yield return null;
		// The forcefield is raised again without waiting, and the alien walks off for a fixed 4.5
		// seconds.
		StartCoroutine(UFOInternalFunctions.Instance.forcefield2On());
		AO.Instance.NPCWalkToPointNoYield(new Vector3(3114f, 2f, 1247f), "AlienHoldingCell");
		yield return new WaitForSeconds(4.5f);
		
		// The alien, the probe and the probe's shadow fade over 2 seconds together. The fades are
		// not awaited, so BringIn returns as soon as they start.
		GameObject.Find("AlienHoldingCell").GetComponent<SpriteTranslator>().FadeOutSprite(2.0f);
		GameObject.Find("AlienHoldingCell/ProbeHoldingCell/ProbeStatic").GetComponent<SpriteTranslator>().FadeOutSprite(2.0f);
		GameObject.Find("AlienHoldingCell/ProbeHoldingCell/ProbeStatic/shadow").GetComponent<SpriteTranslator>().FadeOutSprite(2.0f);
	}
	
	public override IEnumerator SequenceEnd(){
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2.5f));
		SceneStatesController.Instance.OverrideStateName("HoldingCell", "2");
		yield return new WaitForSeconds(1f);
		// The bridge sequence is awaited, so this SequenceEnd finishes only when the bridge
		// sequence does.
		yield return StartCoroutine(GameObject.Find("Bridge").GetComponent<BridgeScene1>().BeginSequence());
	}
	
	public override void AfterExit(){
		SaveSystemV1.Instance.AutoSaveNoYield("UFOEscape");
	}
}
