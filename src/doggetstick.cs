/*
 * Has the dog fetch the stick. It sets dog state 5, walks the dog to the stick and plays its bend
 * animation. It then walks back to a point near the camp and bends again. The woodpiece is moved
 * to a fixed local position far off, and the dog's follow AI is turned off.
 */
using System.Collections;
using UnityEngine;

public class doggetstick : DefaultEventSequence
{

    public IEnumerator doggetstickAction()
    {
        GameObject dog = GameObject.Find("Dog");
        AO.MouseWaitIcon(true);
        Objectstates.Instance.dog = 5;

        AO.Instance.NPCWalkToPointNoYield(new Vector3(568, 1, -119), "Dog");
        // The walk is started without waiting; eventWaitMove is yielded on to hold the sequence
        // until the dog's walk ends.
        yield return StartCoroutine(AO.Instance.eventWaitMove("Dog"));

        AO.Instance.PlayCharacterAnim(dog, "Dogbend");
        yield return new WaitForSeconds(.5f);

        AO.Instance.PlayCharacterAnim(dog, "DogBendReverse");

        yield return new WaitForSeconds(1);

        AO.Instance.NPCWalkToPointNoYield(new Vector3(838.848f, 8, -137), "Dog");
        yield return StartCoroutine(AO.Instance.eventWaitMove("Dog"));

        AO.Instance.PlayCharacterAnim(dog, "Dogbend");

        yield return new WaitForSeconds(1);

        GameObject.Find("woodpiece").transform.localPosition = new Vector3(-1237.664f, -186.95f, -67.4f);

        AO.Instance.PlayCharacterAnim(dog, "DogBendReverse");

        yield return new WaitForSeconds(1);

        dog.GetComponent<AIFollowNew>().enabled = false;
    }
}
