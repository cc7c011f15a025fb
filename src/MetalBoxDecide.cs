/*
 * On exit, starts TryPickupMaintBot while the SquishedBot sprite is enabled. Otherwise it runs the
 * second pickup step of the LiftButton on PickUp.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MetalBoxDecide : DefaultEventSequence
{

    private IEnumerator decide()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {

        if(GameObject.Find("SquishedBot").GetComponent<SpriteTranslator>().enabled)
        {
            SequenceController.Instance.StartSequence("TryPickupMaintBot");
        }
        
        else
        {
            // Runs as a coroutine on this sequence, not as a new sequence.
            StartCoroutine(GameObject.Find("PickUp").GetComponent<LiftButton>().PickUpPartTwo());
        }
    }
}
