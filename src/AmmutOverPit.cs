/*
 * Drops Ammut into the ant lion pit. Preload starts the creature's animation and shows the
 * chompers. The fall moves the player into the pit in half a second and switches the state to the
 * bottom level. Exit hides the chompers, marks Houn4's gun as drawn, autosaves under "Hijacked"
 * and stops the animation.
 */
using UnityEngine;
using System.Collections;

public class AmmutOverPit : DefaultEventSequence {
	
	public override void SequencePreload ()
	{
		StartCoroutine(GameObject.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));
		AO.TurnOnSprite("ChompersInDirt");

	}
	
	IEnumerator ammutfalls()
	{
		
		AO.TurnOnSprite("shadowinpit");
		AO.PlayAudioClip("Sounds/quickfall");
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-5100,2,-130),AO.player,.5f));
		AO.TurnOffSprite("shadowinpit");
		AO.PlayAudioClip("Sounds/shortblip");
		AO.Instance.Face("Ammut",AO.FacingDir.Left);
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.HounsMonsterAreaBottomLevel);
	}
	IEnumerator changespritetogunpoint(){
		yield return null;
		GameObject.Find("Houn4").GetComponent<SpriteTranslator>().SetSprite("Houn-GunLeft");
	}
	IEnumerator fadein(){
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
	}
	

	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	public override void AfterExit()
	{
		AO.TurnOffSprite("ChompersInDirt");
		ObjectstatesBriberio.Instance.houn4GunOut = true;
		SaveSystemV1.Instance.AutoSaveNoYield("Hijacked");
		GameObject.Find ("AntLionInner").GetComponent<AntLionAnimation>().Stop();
	}
}
