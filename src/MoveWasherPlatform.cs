/*
 * Toggles the window washer platform between a down position at z -114 and an up position at z
 * 580, driven by the washerUp flag and with matching sounds. The static helpers parent riders to
 * the platform so they move with it, and later unparent them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MoveWasherPlatform : DefaultEventSequence
{
    private IEnumerator move()
    {
        yield return null;
        GameObject platform = GameObject.Find("washerplatform");

        // The flag is flipped before the move starts, so it already names the position the
        // platform is heading to.
        if (ObjectstatesSETCityTwo.Instance.washerUp)
        {
            AO.PlayAudioClip("Sounds/SETCityTwo/washerDown");
            ObjectstatesSETCityTwo.Instance.washerUp = false;
            yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(331, -114), platform, 4)); //wasPlatform down position
            AO.PlayAudioClip("Sounds/shortblip");
        }
        else
        {
            ObjectstatesSETCityTwo.Instance.washerUp = true;
            AO.PlayAudioClipReverse("Sounds/SETCityTwo/washerDown", 1);
            yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(331, 580), platform, 4));
        }
        

    }

    /// <summary>
    /// Each transform is parented to the platform. Riders that have CharacterWalkingAnimation get
    /// their auto walking animation turned off.
    /// </summary>
    public static void AttachCharacterToWasherPlatform(Transform[] transforms )
    {
        Transform platformTrans = GameObject.Find("washerplatform").transform;

        foreach(Transform t in transforms)
        {
            if(t.GetComponent<CharacterWalkingAnimation>())
            {
                t.GetComponent<CharacterWalkingAnimation>().allowAutoWalkingAnimation = false;
            }

            t.parent = platformTrans;
        }


    }

    public static void DetatchCharacterFromWasherPlatform()
    {
        // Children are collected into a list first because reparenting them while looping over the
        // platform's transform would change its children during the loop.
        List<Transform> platformList = new List<Transform>();

        foreach (Transform t in GameObject.Find("washerplatform").transform)
        {
            // Children whose names start with washerPlatPos are position markers on the platform
            // and stay attached.
            if(!t.name.StartsWith("washerPlatPos"))
            {
                platformList.Add(t);
            }
        }

        foreach (Transform t in platformList)
        {
            // The player goes back to the scene root, and every other rider is put under the NPC
            // object.
            if (t.name == AO.player.name)
            {
                t.parent = null;
            }
            else
            {
                t.parent = GameObject.Find("NPC").transform;
            }

            if (t.GetComponent<CharacterWalkingAnimation>())
            {
                t.GetComponent<CharacterWalkingAnimation>().allowAutoWalkingAnimation = true;
                
            }

        }

    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
