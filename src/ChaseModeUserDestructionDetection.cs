/*
 * Handles Hit messages on the player. It shakes the camera, applies damage, and runs a restart
 * sequence once hull strength drops to zero or below. The restart makes the player invincible,
 * resets health, raises the player-death event, fades out the picture and the music, and stops the
 * current sequence. After four seconds it fades back in and starts SeqToCallAfterDeath.
 */
using UnityEngine;
using System.Collections;

public class ChaseModeUserDestructionDetection : MonoBehaviour 
{

    ObjectHealthSystem healthSys;
    public string SeqToCallAfterDeath;
    bool invincible;
	// Use this for initialization
	void Start () 
	{
        healthSys = GetComponent<ObjectHealthSystem>();
	}

    void Hit(float hitDmg)
    {
        if (invincible) return;

        StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1f));
        healthSys.CauseHullDamage(hitDmg);

        
        if (healthSys.GetHullStrength() <= 0)
        {
            StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2f));
            StartCoroutine(Restart());
        }
    }

    public void SetInvincible()
    {
        invincible = true;
    }

    public void AllowDamage()
    {
        invincible = false;
    }




    IEnumerator Restart()
    {
        // Invincibility is not cleared here; AllowDamage must be called before hits count again.
        SetInvincible();
        healthSys.Start();

        ActionModeManager.Instance.PlayerDied();

        AO.Instance.FadeOut(2f);
        AO.Instance.FadeOutBackgroundMusic(2f);
        SequenceController.Instance.StopSequence();
        
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(2);
        
        AO.Instance.FadeIn(2f);
        SequenceController.Instance.StartSequence(SeqToCallAfterDeath);
    }
}
