/*
 * Plays one flamethrower attack on the boss. The player walks to a fixed spot, faces right and
 * fires particle flames. The HitBoss inner sequence then lowers the boss's health, and the flames
 * stop. AfterExit reads that health: at zero it ends the fight with BossDeadFirstTime, otherwise
 * it restarts the boss's firing with a shorter wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlameBoss : DefaultEventSequence
{
    private ParticleSystem flames;

    private IEnumerator flame()
    {
        GameObject boss = GameObject.Find("BossWithWeapon");
        boss.GetComponent<CharacterWalkingAnimation>().enabled = false;

        // The player's box collider stays off during the attack and is re-enabled in AfterExit.
        AO.player.GetComponent<BoxCollider>().enabled = false;
        GameObject sequences = GameObject.Find("Sequences");
        // Boss firing is stopped before the walk. AfterExit either stops it again or restarts it.
        sequences.GetComponent<BossFireAtBik>().StopSeq();

        yield return null;
        yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(6533, -126)));
        // Kept in a field so that the particle system started below is the same one stopped at the
        // end.
        flames = GameObject.Find("BikFlameThrowerFlames").particleSystem;
        AO.Instance.StopAIMoving("Bik");
        yield return null;
        AO.Instance.Face("Bik",AO.FacingDir.Right);
        yield return null;

        //flamethrower
        AO.player.GetComponent<SpriteTranslator>().SetSprite("Bik_SideArm2");
        flames.Play();
        
        //sound
        AO.PlayAudioClip("Sounds/SETCityTwo/flamesound");
        yield return new WaitForSeconds(0.5f);


        //flames on boss
        boss.transform.Find("BossOnFire").particleSystem.Play();
        yield return new WaitForSeconds(0.5f);


        // HitBoss decrements bossHealth here, so AfterExit sees the value after this hit.
        yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("HitBoss"));

        yield return new WaitForSeconds(0.5f);
        yield return null;
        AO.Instance.Face("BossWithWeapon", AO.FacingDir.Left);

            


        //stop flamethrower
        AO.player.GetComponent<SpriteTranslator>().SetSprite("Bik-Side");

        flames.Stop();
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }

    public override void AfterExit()
    {
        AO.player.GetComponent<BoxCollider>().enabled = true;


        GameObject sequences = GameObject.Find("Sequences");
        HitBoss bosshealth = sequences.GetComponent<HitBoss>();

        if (bosshealth.bossHealth == 0)
        {
            sequences.GetComponent<BossFireAtBik>().StopSeq();
            SequenceController.Instance.StartSequence("BossDeadFirstTime");
        }
        else
        {
            
            sequences.GetComponent<BossFireAtBik>().StartFireSeqSmallerWait();
            
        }

        // This check is separate from the one above. At health 1 the shorter fire cycle is started
        // and Fire is also called right away.
        if (bosshealth.bossHealth == 1)
        {
            sequences.GetComponent<BossFireAtBik>().Fire();
        }
        
        AO.Instance.Face("BossWithWeapon", AO.FacingDir.Left);
    }
}
