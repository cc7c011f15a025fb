/*
 * On the first scan of the abductor ship only, this stops the NavBak red alert, sets the red alert
 * stage to 4 and exits the computer, then starts Tatenen's redalertstart overlay. Later scans do
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class abductorscanned : DefaultEventSequence {

    IEnumerator ScannedShip(){
        if(!ObjectstatesBriberio.Instance.abductorScannedFirstTime){
        GameObject.Find("NavBak").GetComponent<ComputerSystem>().StopRedalert();
        ObjectstatesBriberio.Instance.abductorScannedFirstTime = true;
        yield return new WaitForSeconds(5.5f);
        ObjectstatesBriberio.Instance.redalert = 4;
        ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_ExitNoMouseWait,"");
        yield return new WaitForSeconds(2);
        AO.dialoguebox.startoverlay("Tatenen","redalertstart");
        }
    }
}
