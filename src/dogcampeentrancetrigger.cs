/*
 * Camp entrance trigger that moves the dog state forward. When Bik enters at dog state 3, the dog
 * is retargeted to DogReturnTarget, dogwolf starts and the state becomes 4. When the dog then
 * enters at state 4, after five seconds its follow AI is replaced by Baseline, its move point is
 * set and this component disables itself.
 */
using System.Collections;
using UnityEngine;

public class dogcampeentrancetrigger : MonoBehaviour
{

    private GameObject dog;

    private GameObject dogreturntarget;

    private void Start()
    {
        dog = GameObject.Find("Dog");
        dogreturntarget = GameObject.Find("DogReturnTarget");
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the five-second wait holds only
    /// this handler.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.name == "Bik" && Objectstates.Instance.dog == 3)
        {
            dog.GetComponent<AIFollowNew>().target = dogreturntarget.transform;
            SequenceController.Instance.StartSequence("dogwolf");
            Objectstates.Instance.dog = 4;
        }
        if (obj.gameObject.name == "Dog" && Objectstates.Instance.dog == 4)
        {
            yield return new WaitForSeconds(5);

            dog.GetComponent<Interactor>().moveToPoint = new Vector3(820, 8, -136);
            dog.GetComponent<Interactor>().overrideMoveToPoint = false;
            dog.GetComponent<AIFollowNew>().enabled = false;
            dog.GetComponent<Baseline>().enabled = true;
            GetComponent<TriggerAnimation>().allowpast = false;
            enabled = false;
        }
    }
}
