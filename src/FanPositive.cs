/*
 * Plays the silver-cards animation for one second, then on exit chooses the chair follow-up
 * sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FanPositive : DefaultEventSequence
{
    private IEnumerator Decide()
    {
        yield return null;
    }
      
    private IEnumerator playcardmoving()
    {
        GameObject cards = GameObject.Find("SilverCardsAni");
        cards.animation.Play();
        yield return new WaitForSeconds(1.0f);
    }

    public override void AfterExit()
    {
       // An enabled Chair collider leads to ChairNegative, and a disabled one to ChairPositive.
       if(GameObject.Find("Chair").collider.enabled)
       {
            SequenceController.Instance.StartSequence("ChairNegative");    
       }  
       
       else
       {
            SequenceController.Instance.StartSequence("ChairPositive");
       }
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
