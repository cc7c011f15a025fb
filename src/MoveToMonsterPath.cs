/*
 * Event sequence that walks Ammut onto the monster path. Unless the monster is already defeated,
 * it autosaves during preload and starts "MonsterAttack" after exit.
 */
using UnityEngine;
using System.Collections;

public class MoveToMonsterPath : DefaultEventSequence {

	public override void SequencePreload ()
	{
		if(!ObjectstatesSETRuralArea.Instance.defeatedMonster)
		{
			SaveSystemV1.Instance.AutoSaveNoYield("SETOutSkirts"); 
		}
	}

	IEnumerator check()
	{
		AO.Instance.FadeOut(2f); 
		AO.Instance.FadeOutBackgroundMusic(3f); 
		StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-548f,516f))); 
		// After 2.5 seconds Ammut is stopped, whether or not the walk to (-548, 516) has finished;
		// the 2-second fade is over by then.
		yield return new WaitForSeconds(2.5f); 
		AO.Instance.StopAIMoving("Ammut");
		yield return null; 
	}

	public override IEnumerator SequenceEnd()
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		// The area state and facing are set on every exit, whether or not the monster is defeated.
		GlobalVariablesHolder.Instance.SetSETRuralState(GlobalVariablesHolder.SETRuralState.RoadToFarm); 
		AO.Instance.Face("Ammut", AO.FacingDir.Left); 
		if(!ObjectstatesSETRuralArea.Instance.defeatedMonster)
		{
			SequenceController.Instance.StartSequence("MonsterAttack");
		}
	}
}
