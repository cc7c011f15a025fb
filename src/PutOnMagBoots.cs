/*
 * Puts the mag boots on: it sets gravityBootsOn and takes the boots out of the inventory. After 1
 * s it plays the sound and the glow, then hands over to GravityOn when Ammut is floating.
 */
using System.Collections;
using UnityEngine;

public class PutOnMagBoots : DefaultEventSequence
{
    private IEnumerator MagBootsOn()
    {
        ObjectstatesBriberio.Instance.gravityBootsOn = true;
        AO.inventory.loseinv("MagBoots");
        // The state flag and inventory change come first; the sound and particles follow 1 s
        // later.
        yield return new WaitForSeconds(1f);
        AO.PlayAudioClip("Sounds/Briberio/MagBootsOn");
        AO.player.transform.Find("GravBootsGlow").particleSystem.Play();
        // Only while floating is the GravityOn check run, found on the Sequences object.
        if (ObjectstatesBriberio.Instance.floating)
        {
            GameObject.Find("Sequences").GetComponent<GravityOn>().CheckIfAmmutIsFloataingGravityOn();
        }
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
