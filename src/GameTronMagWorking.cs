/*
 * Returns from driving the mag dozer. It moves the dozer to a fixed spot, re-enables its Baseline,
 * closes the lift controls, restores walking and the player camera, and gets Talandra up. On exit
 * it sets CraneControls to state 3, turns Bik down and starts AmmutSpying.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameTronMagWorking : DefaultEventSequence
{
    private IEnumerator talandragetup()
    {
        GameObject magDozer = GameObject.Find("MagneticDozer");
        // The move is awaited, so Baseline is enabled only after the 2-second trip to (2174, -649)
        // ends.
        yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(2174.0f, -649.0f), magDozer, 2.0f));
        magDozer.GetComponent<Baseline>().enabled = true;
        AO.EndZoomedObject("LiftControls");
        AO.Instance.EnablePlayerCharacterWalking();
        yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 1.0f));
        AO.CharacterGetUp("Talandra");
        yield return null;
        AO.Instance.Face("Talandra", AO.FacingDir.Left);
        
        LiftButton.ClearHaveObject();
    }
    
   
    private IEnumerator blank()
    {
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        // The wait icon is switched on here and is not switched off anywhere in this class.
        AO.MouseWaitIcon(true);
        AO.SetObjectState("CraneControls", 3);
        AO.Instance.Face("Bik", AO.FacingDir.Bottom);
        
        SequenceController.Instance.StartSequence("AmmutSpying");
        
    }
}
