/*
 * StartNap sets the active function name to "nap", shows the wait icon, calls FadeOut(2) and then
 * holds for a total of 4 s. EndNap calls FadeIn(2) and waits for it.
 */
using UnityEngine;
using System.Collections;


    public class BedAmmutmouseHand : DefaultEventSequence
    {
        public BedAmmutmouseHand()
        {

        }
        IEnumerator StartNap()
        {
			InteractionDialogue.activeFnName = "nap";
            AO.MouseWaitIcon(true);
            AO.Instance.FadeOut(2);
            yield return new WaitForSeconds(2);
            yield return StartCoroutine(AO.Instance.Wait(2));
        }
        IEnumerator EndNap()
        {
            AO.Instance.FadeIn(2);
            yield return new WaitForSeconds(2);
        }
    }
