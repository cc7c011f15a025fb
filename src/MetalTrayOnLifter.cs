/*
 * Hands control from the tray step to Bik. It removes the metal tray from inventory, pushes Ammut
 * 25 along z and lowers AmmutHoldUpTray by 25. It stops Bik's following and AI movement, sets
 * MagLevControls to state 2 and tags the full battery as a pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MetalTrayOnLifter : DefaultEventSequence
{
    private IEnumerator switchbik()
    {
        Inventory.Instance.loseinv("metalTray", false);
        GameObject.Find("Ammut").transform.position += new Vector3(0, 0, 25.0f);
        GameObject.Find("AmmutHoldUpTray").transform.localPosition -= new Vector3(0.0f, 25.0f, 0.0f);
        AO.Instance.FollowModeOff("Bik");
        AO.Instance.SwitchPlayerControl(AO.Players.Bik);
        AO.Instance.StopAIMoving("Bik");
        AO.SetObjectState("MagLevControls", 2);
        
        GameObject.Find("LifterBatteryFull").tag = "Pickup";
        yield return null;
    }
    
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
