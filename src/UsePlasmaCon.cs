/*
 * Opens the zoomed plasma console and stops the control center's shaking one frame later. A
 * separate coroutine runs the console's own startup sequence and waits for it to finish.
 */
using UnityEngine;
using System.Collections;

public class UsePlasmaCon : DefaultEventSequence {

    IEnumerator use(){
        AO.StartZoomedObject("PlasmaConZoomed", true);
        yield return null;
        AO.controlcenter.GetComponent<BriberioFunctions>().StopShaking();
    }
    IEnumerator startup(){
        PlasmaConControl con =GameObject.Find("PlasmaConZoomed").GetComponent<PlasmaConControl>();
        yield return StartCoroutine(con.StartupSeq());
        yield return null;
    }

     public override IEnumerator SequenceEnd(){
          yield return null;
     }
}
