/*
 * Leaves probe hacking. After the hacking controller's stop sequence finishes, it shows the hack
 * probe text zoom with HackBlink blinking and stops the scan lines and screen particles.
 */
using UnityEngine;
using System.Collections;

public class exithack : DefaultEventSequence {
   
   IEnumerator exit(){
       yield return StartCoroutine(GameObject.Find("ProbeHackingZoomed").GetComponent<ProbeHackMasterCon>().StopSeq());
       yield return null;
        AO.StartZoomedObject("HackProbeText", true);
       GameObject.Find("HackBlink").GetComponent<SpriteTranslator>().StartBlinking(0.4f);
        ScanLines.Instance.StopScan();
        GameObject.Find("ScreenParticlesHack").particleSystem.Stop();
    }

    public override IEnumerator SequenceEnd(){
       yield return null;
    }
   
}
