/*
 * setup offsets the BasteFarmer sprite, waits for the camera to move onto it, and enables both
 * guards. It then shows ThugShip in place of ThugShipMoving and fades in. turnofflight disables
 * the SpriteShadow on ThugShip children named AniShadow, and AfterExit loads BasteOrbitingStation
 * with TalandraStowaway.
 */
using UnityEngine;
using System.Collections;

public class TalandraSEQFarmerTalkThugsBasteIntroSeq : DefaultEventSequence {
	
	public override void SequencePreload () {
		FastForward.Instance.Align();
	}
	
	IEnumerator setup () {
		var farmerSp = GameObject.Find("BasteFarmer").GetComponent<SpriteTranslator>();
		
		farmerSp.offset = new Vector2(15, -55);
		// Awaited, so the guards and ship appear only once the camera is on the farmer.
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(farmerSp.transform, 0));
		AO.EnableCharacter("Guard1");
		AO.EnableCharacter("Guard2");
		AO.TurnOnSprite("ThugShip");
		AO.TurnOffSprite("ThugShipMoving");
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2.5f);
	}

	IEnumerator turnoffguardshadows () {
		yield return null;

	}

	IEnumerator turnofflight () {
		yield return null;
		// Looping over a Transform visits direct children only, so deeper AniShadow objects keep
		// their shadows.
		foreach (Transform shad in GameObject.Find("ThugShip").transform) {
			if (shad.name == "AniShadow") {
				shad.GetComponent<SpriteShadow>().enabled = false;
			}
		}
	}
	
	public override IEnumerator SequenceEnd () {
		yield return null;
	}

	public override void AfterExit () {
		AO.LoadNewLevel("BasteOrbitingStation", "TalandraStowaway");
	}
}
