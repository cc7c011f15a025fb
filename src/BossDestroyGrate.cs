/*
 * Swaps the boss room vent to its destroyed sprite and turns off its collider, then starts
 * BossFireAtBik after exit.
 */
using UnityEngine;
using System.Collections;

public class BossDestroyGrate : DefaultEventSequence {
	IEnumerator destroy(){
		GameObject vent = GameObject.Find("BossRoom/Vent");
		vent.GetComponent<SpriteTranslator>().SetSprite("DestroyedGrate");
		vent.collider.enabled = false;
		yield return null;
	}


	public override IEnumerator SequenceEnd (){
		yield return null;
	}
	
	public override void AfterExit (){
		SequenceController.Instance.StartSequence("BossFireAtBik");
	}
}
