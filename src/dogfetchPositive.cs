/*
 * Plays the stick-throwing scene. Part1 walks Bik to a spot with the dog following. fetch throws
 * the stick, sends the dog to pick it up and has it follow Bik again. SequenceEnd parks the dog
 * facing down. Part1 sets the dog field that fetch uses, so Part1 must run first.
 */
using System.Collections;
using UnityEngine;

public class dogfetchPositive : DefaultEventSequence
{
    GameObject dog;
    private IEnumerator Part1()
    {
        dog = GameObject.Find("Dog");
        dog.GetComponent<AIFollowNew>().enabled = true;


        // Bik's walk is started without waiting; the dog is set to follow two seconds into it.
        StartCoroutine(AO.Instance.AIWalkToPoint(new Vector3(611, 1, -111)));

        yield return new WaitForSeconds(2);

        AO.Instance.Follow("Dog", "Bik");

        yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Bik"));

        AO.Instance.Face("Bik", AO.FacingDir.Right);

        yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Dog"));
    }

    private IEnumerator fetch()
    {
        AO.Instance.PlayCharacterAnim(AO.player, "BikThrowFront");
        yield return new WaitForSeconds(0.5f);

        AO.Instance.StopCharacterAnim(AO.player);
        // The transform is captured before the warp, but its position is read only when the dog is
        // sent, so the dog walks to the warped spot.
        Transform woodpiece = GameObject.Find("woodpiece").transform;
        AO.WarpMoveGlobal("woodpiece", new Vector3(831, .01f, -113));
        AO.TurnOnSprite("woodpiece");


        // Follow mode is turned off so the walk command below is not overridden by following Bik.
        AO.Instance.FollowModeOff("Dog");

        yield return null;

        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(woodpiece.position, "Dog"));

        yield return null;

        AO.Instance.Face("Dog", AO.FacingDir.Right);

        yield return null;

        AO.Instance.PlayCharacterAnim(dog, "DogBendRight");
        yield return new WaitForSeconds(0.5f);

        AO.sounds.objectpickup();
        AO.TurnOffSprite("woodpiece");

        AO.Instance.PlayCharacterAnim(dog, "DogBendReverseRight");

        yield return new WaitForSeconds(1);

        AO.Instance.Follow("Dog", "Bik");

        yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Dog"));
    }

    public override IEnumerator SequenceEnd()
    {
        // The dog stops following before it is walked to its resting point and turned to face
        // down.
        AO.Instance.FollowModeOff("Dog");
        yield return null;

        yield return StartCoroutine(AO.Instance.NPCWalkToPoint(new Vector3(843, 1, -122), "Dog"));
        yield return null;
        AO.Instance.Face("Dog", AO.FacingDir.Bottom);
    }
}
