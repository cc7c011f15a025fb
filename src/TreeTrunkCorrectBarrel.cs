/*
 * jumpgrab makes the player reach up and hop while a ground shadow sprite stands in. The trunk and
 * the Rock object then move and rotate away, and the shadows are restored, the trunk is hidden,
 * and Vine is set to state 2.
 */
using UnityEngine;
using System.Collections;

public class TreeTrunkCorrectBarrel : DefaultEventSequence {
	
	IEnumerator jumpgrab(){
		AO.DisableCharacterWalkingAni("Bik");
		yield return null;
		AO.ChangeSprite(AO.player, "Bik-ReachingUp");
		AO.WarpMoveGlobal("Bik_shadow", AO.player.transform.position);
		AO.TurnOnSprite("Bik_shadow");
		AO.player.GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.PlayAudioClip("Sounds/shortblip");
		// The player rises to y -13 over 0.5 seconds (awaited) and holds for 0.5, then drops back
		// to -32 without waiting while the trunk and rock start moving.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-4956, -13), AO.player, 0.5f));
		yield return new WaitForSeconds(.5f);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-4956, -32), AO.player, 0.5f));
		var trunk = GameObject.Find("TreeTrunkOnBarrel").transform;
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(trunk, new Vector2(-4952, -3), .5f));
		// The 0.5-second rotation to y -70 runs alongside the 0.5-second trunk lerp.
		iTween.RotateTo(trunk.gameObject, iTween.Hash("islocal", true, "y", -70, "time", .5f));
		var barrel = GameObject.Find("Rock").transform;
		// The rock lerps for 2 seconds, but the 1.1-second wait below ends first, so its 1-second
		// FadeOutSprite overlaps the rest of the move.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(barrel, new Vector2(-5564, 347), 2));
		iTween.RotateTo(barrel.gameObject, iTween.Hash("islocal", true, "y", -320, "time", 2));
		yield return new WaitForSeconds(1.1f);
		AO.TurnOffSprite("Bik_shadow");
		GameObject.Find("Rock").GetComponent<SpriteTranslator>().FadeOutSprite(1);
		AO.Instance.Face("Bik", AO.FacingDir.Left);
		AO.player.GetComponent<SpriteShadowCaster>().ResumeShadows();
		AO.TurnOffSprite("TreeTrunkOnBarrel");
		AO.SetObjectState("Vine", 2);
	}

	public override IEnumerator SequenceEnd () {
		yield return null;
	}
}
