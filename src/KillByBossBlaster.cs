/*
 * Plays the player's death by the boss blaster. Menus are forced off, the wait icon is shown and
 * boss firing stops. An electrified particle effect spawns at the player while the player's sprite
 * and collider go off. The screen then fades and the death menu opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class KillByBossBlaster : DefaultEventSequence
{

    public override void SequencePreload()
    {
        TogglePopUpInteractionMenu.TryForceOff();
        // The inventory is only forced off when GameManager's iMode is set.
        if (GameManager.Instance.iMode) Inventory.Instance.ForceOff();
        AO.MouseWaitIcon(true);
    }

    private IEnumerator playeffect()
    {
        TogglePopUpInteractionMenu.TryForceOff();
        AO.MouseWaitIcon(true);
        GameObject.Find("Sequences").GetComponent<BossFireAtBik>().StopSeq();
        // A new instance is loaded from Resources on each run and destroyed after the effect, so
        // repeated deaths do not leave copies behind.
        GameObject bikElec = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("MultiLevel/BikElectrified") as GameObject);
        ParticleSystem electrified = bikElec.particleSystem;
        electrified.transform.position = AO.player.transform.position;
        electrified.Play();
        AO.TurnOffSpriteAndCollider("Bik");
        yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 2));

        yield return new WaitForSeconds(2);
        electrified.Stop();
        UnityEngine.Object.Destroy(bikElec);
    }

    public override IEnumerator SequenceEnd()
    {
        AO.MouseWaitIcon(true);
        AO.Instance.FadeOut(2);
        yield return new WaitForSeconds(2);
    }

    public override void AfterExit()
    {
        MainMenuEx2d.Instance.deathMenu();
    }

}
