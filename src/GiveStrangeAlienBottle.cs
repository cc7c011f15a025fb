/*
 * Plays Bik handing the bottle to the strange alien. Bik walks to a fixed point and faces down,
 * and the alien's patrol stops. The bottle leaves both the global flag and the inventory. The
 * alien drinks, walks to the force-field control, and a blast follows. Bik then walks clear while
 * the alien fades. AfterExit chains straight into LetOutAmmutandTat.
 */
using UnityEngine;
using System.Collections;

public class GiveStrangeAlienBottle : DefaultEventSequence
{
	IEnumerator GiveBottle ()
	{
		yield return StartCoroutine (AO.Instance.AIWalkToPoint (new Vector3 (2629f, 2f, 1106f)));
		AO.Instance.Face ("Bik", AO.FacingDir.Bottom);		                   
		
		GameObject.Find ("StrangeAlienTarget").GetComponent<AdventureAIPatrol> ().StopMoving ();
		
		// Clearing hasLiquerBottle also stops PickUpBackPack from adding the bottle back later.
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasLiquerBottle, false);
		Inventory.Instance.loseinv ("liquerbottle");
		AO.PlayAudioClip ("Sounds/UFO Internal/StrangeAlienDrink", 0.3f);
		
		iTween.ShakePosition (GameObject.Find ("StrangeAlien"), new Vector3 (3, 0, 3), 3);
		yield return new WaitForSeconds(3.2f);
		AO.Instance.NPCWalkToPointNoYield (GameObject.Find ("HoldingCellForeFieldControl").transform.position, "StrangeAlien");
		// The camera follows the alien to the force-field control, and the explosion waits until
		// the alien arrives there.
		yield return StartCoroutine (AO.Instance.MoveMainCameraToObj (GameObject.Find ("HoldingCellForeFieldControl").transform, 100));

		yield return StartCoroutine (AO.Instance.WaitForCharacterToMove ("StrangeAlien"));
		AO.PlayAudioClip ("Sounds/explosion1");
		GameObject.Find ("HoldingCellExplosion").particleSystem.Play ();
		StartCoroutine (ImageEffectsRenvevik.Instance.CameraShake(1f));		
		AO.PlayAudioClip ("Sounds/UFO Internal/StrangeAlienDrink", 0.3f);
		AO.Instance.NPCWalkToPointNoYield (new Vector3 (3095f, 2f, 1251f), "StrangeAlien");
		// The camera is handed back to its follow target before Bik walks to his own point.
		yield return StartCoroutine (AO.Instance.ReturnCameraToFollowTarget(1));
		yield return StartCoroutine (AO.Instance.AIWalkToPoint (new Vector3 (2772f, 2f, 1103f)));
		GameObject.Find ("StrangeAlien").GetComponent<SpriteTranslator> ().FadeOutSprite (2.0f);
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	public override void AfterExit ()
	{
		SequenceController.Instance.StartSequence ("LetOutAmmutandTat");	
	}
}
