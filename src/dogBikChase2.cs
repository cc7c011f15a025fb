/*
 * chaseDog shows the wait icon and sends the player toward a fixed point without waiting for
 * arrival. SmallPause is a plain half-second delay. The end step sets allowpast to false on the
 * rememberdog and nearraccoon triggers.
 */
using System.Collections;
using UnityEngine;

public class dogBikChase2 : DefaultEventSequence
{
    private IEnumerator chaseDog()
    {
        AO.MouseWaitIcon(true);
        AO.Instance.AIWalkToPointNoYield(new Vector3(-805, 3, -148));
        yield return null;
    }

    private IEnumerator SmallPause()
    {
        yield return new WaitForSeconds(0.5f);
    }

    public override IEnumerator SequenceEnd()
    {
        GameObject rememberdog = GameObject.Find("rememberdog");
        rememberdog.GetComponent<TriggerMoveCharacter>().allowpast = false;
        GameObject nearraccoon = GameObject.Find("nearraccoon");
        nearraccoon.GetComponent<TriggerMoveCharacter>().allowpast = false;
        yield return null;
    }
}
