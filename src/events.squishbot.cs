/*
 * Crushes the maintenance bot by flattening its sprite, swapping in the squished version and
 * hiding its shadow and crush trigger. It then plays the key animation and reveals the ident key.
 * On exit it starts the close routine of the lift's close button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class squishbot : DefaultEventSequence
{
    IEnumerator squish()
    {


        AO.MouseWaitIcon(true);
        AO.PlayAudioClip("Sounds/explosion1");
        // The bot's sprite is hidden after only 0.1 s, before this 0.5 s squash to a tenth of its
        // height would finish.
        AO.Instance.ChangeSpriteScaleOverTime(new Vector2(1, 0.1f), 0.5f, "MaintanenceBot");
        StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 1f));
        yield return new WaitForSeconds(.1f);
        AO.MouseWaitIcon(true);
        AO.TurnOffTriggerCollider("MaintanenceBotCrushDetect");
        AO.TurnOffSpriteAndCollider("MaintanenceBot");
        AO.TurnOnSprite("SquishedBot");
        AO.TurnOffSprite("MaintanenceBot/Shadow");

        Animation identAni = GameObject.Find("IdentKeyAni").animation;

        identAni.Play();

        // Checks each frame until the animation stops, so the key's sprite and collider appear
        // only after it has finished.
        while (identAni.isPlaying)
            yield return null;
        AO.PlayAudioClip("Sounds/shortblip");
        AO.TurnOnSpriteAndCollider("IdentKey");
        AO.MouseWaitIcon(true);
        yield return new WaitForSeconds(2f);
        AO.MouseWaitIcon(true);
    }


    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {

        StartCoroutine(GameObject.Find("Buttons/close").GetComponent<LiftButton>().Close());
    }

}
