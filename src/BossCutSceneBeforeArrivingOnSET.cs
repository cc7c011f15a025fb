/*
 * Cutscene in which the armed boss takes the unarmed boss's place, the camera retargets to it, and
 * it fires at a guard while the music fades. The sequence ends on a fade to black, and AfterExit
 * resets the rural area state and loads that level.
 */
using UnityEngine;
using System.Collections;

public class BossCutSceneBeforeArrivingOnSET : DefaultEventSequence {
	IEnumerator setup(){
		yield return new WaitForSeconds(2f);
	}

	IEnumerator attacksetup(){
		AO.Instance.Face("BossWithWeapon",AO.FacingDir.Bottom);
		Transform boss = GameObject.Find("Boss").transform;
		// Boss's x and z form the 2D warp target, so BossWithWeapon appears where Boss stood. Boss
		// is disabled only after its position has been read.
		AO.WarpMoveGlobalAICharacter("BossWithWeapon",new Vector2(boss.position.x,boss.position.z));
		AO.DisableCharacter("Boss");
		GameObject bossWithWeap = GameObject.Find("BossWithWeapon");
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(bossWithWeap.transform,0f));
		AO.Instance.Face("BossWithWeapon",AO.FacingDir.Right);
		FireBlasterTimer bossfire = bossWithWeap.GetComponent<FireBlasterTimer>();
		bossfire.SetTarget(GameObject.Find("SetSecurityGuard4"));
		bossfire.FireLaser();
		AO.FadeOutGlobalMusic(3f);
		yield return new WaitForSeconds(1f);
	}

	public override IEnumerator SequenceEnd (){
		yield return null;
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(4f);
	}

	
	/// <summary>
	/// The state is set before LoadNewLevel so that the loaded level reads Default.
	/// </summary>
	public override void AfterExit (){
		GlobalVariablesHolder.Instance.CurrentSETRuralState = GlobalVariablesHolder.SETRuralState.Default;
		AO.LoadNewLevel("SETRuralArea");
	}
}
