/*
 * Deactivates the roasting and stick dialogue questions, waits while the player moves to the
 * woodpiece's position, then adds the woodpiece to the inventory.
 */
using System.Collections;
using UnityEngine;

public class woodpiecemouseHand : DefaultEventSequence
{
    private IEnumerator pickupStick()
    {
        AO.dialoguebox.DeactivateQuestion("roasting");
        AO.dialoguebox.DeactivateQuestion("stick");
        GameObject stick = GameObject.Find("woodpiece");
        yield return StartCoroutine(AO.Instance.movetopointfunction(stick.transform.position, false, false, stick, true));
        AO.inventory.pickupInv("woodpiece", "woodpiece");
        yield return null;
    }
}
