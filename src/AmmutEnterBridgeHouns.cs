/*
 * Draws two guards' guns and, once the sequence exits, gives the player a short window before they
 * fire. Saving is turned off at the end and walking is disabled on exit. Timer then fires Houn at
 * 3 seconds and Houn2 at 4.5 seconds, each targeting the player with AmmutDestroyed as the hit
 * sequence.
 */
using UnityEngine;
using System.Collections;

public class AmmutEnterBridgeHouns : DefaultEventSequence {

	IEnumerator starttimer(){
		yield return null;

	}

	IEnumerator takeoutweapons(){
		yield return null;
		GameObject.Find("Houn").GetComponent<SpriteTranslator>().SetSprite ("Houn-GunRight");
		GameObject.Find("Houn2").GetComponent<SpriteTranslator>().SetSprite("Houn-GunRight");
		AO.EnableCharacter("Houn");
		AO.EnableCharacter("Houn2");
	}

	public override IEnumerator SequenceEnd()
	{
		yield return null;
		SaveSystemV1.Instance.SetAllowSaving(false);
	}
	public override void AfterExit()
	{
		AO.Instance.DisablePlayerCharacterWalking();

		StartCoroutine(Timer());
	}


	IEnumerator Timer()
	{
		AO.MouseWaitIcon(false);
		yield return new WaitForSeconds(3);

		GameObject houn = GameObject.Find("Houn");
		// A guard whose SpriteTranslator is disabled does not fire.
		if(houn.GetComponent<SpriteTranslator>().enabled == true)
		{
			houn.GetComponent<FireBlasterTimer>().SetTarget(AO.player,"AmmutDestroyed");
			houn.GetComponent<FireBlasterTimer>().FireLaser();
		}
		yield return new WaitForSeconds (1.5f);
		// Stops before the second shot if the first already killed the player, so the death
		// sequence is not started twice.
		if(AO.player.GetComponent<FireBlasterPlayerScript>().playerDead){  yield break; }

		GameObject houn2 = GameObject.Find("Houn2");
		if(houn2.GetComponent<SpriteTranslator>().enabled == true)
		{
			houn2.GetComponent<FireBlasterTimer>().SetTarget(AO.player,"AmmutDestroyed");
			houn2.GetComponent<FireBlasterTimer>().FireLaser();
		}

	}


}
