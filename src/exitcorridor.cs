/*
 * Leaves the corridor. It fades out while walking to (1612, -137) and switches to
 * elevatorpuzzlearea. It then plays the first-visit maintenance-bot talk once, or else fades back
 * in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class exitcorridor : DefaultEventSequence
{

    private IEnumerator exit()
    {
        AO.Instance.FadeOut(2.0f);
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(1612.0f, -137.0f)));
        yield return new WaitForSeconds(2.0f);
        yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("elevatorpuzzlearea"));
        
        if(!ObjectstatesBasteOrbitingStation.Instance.enteredMaintanenceBikFirstTime)
        {//First time entering maint bots elevator, tell them to stay put.
            // The flag is set before the inner sequence runs, so every later exit takes the
            // fade-in branch.
            ObjectstatesBasteOrbitingStation.Instance.enteredMaintanenceBikFirstTime = true;
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MaintBotTalkOverComsFirst"));
        }
        
        else
        {//fade in.
            AO.Instance.FadeIn(2.0f);
            yield return new WaitForSeconds(2.0f);
        }
    }
    
	public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
      
    }
	
}
