/*
 * Starts the dog following the player. It disables Baseline and lifts the dog to y = 5. Two
 * seconds later it sets the active object's move point, changes the dog state to 3 and enables the
 * follow AI. It also opens the rememberdog trigger and enables the Exit Camp trigger that reacts
 * to state 3. A second after that, Micah and MicahTarget are reset to fixed local positions.
 */
using System.Collections;
using UnityEngine;

public class dogfollow : DefaultEventSequence
{
    private IEnumerator dogfollowAction()
    {
        GameObject dog = GameObject.Find("Dog");
        AO.MouseWaitIcon(true);
        dog.GetComponent<Baseline>().enabled = false;
        dog.transform.position = new Vector3(dog.transform.position.x, 5, dog.transform.position.z);
        yield return new WaitForSeconds(2);
        AO.sounds.SendMessage("objectpickup");
        // This writes to whatever InteractionDialogue holds as the active object, not to the dog
        // variable above.
        InteractionDialogue.activeObject.GetComponent<Interactor>().moveToPoint = new Vector3(820, 8, -136);
        Objectstates.Instance.dog = 3;
        dog.GetComponent<AIFollowNew>().enabled = true;
        GameObject.Find("rememberdog").GetComponent<TriggerMoveCharacter>().allowpast = true;
        // Enables the Exit Camp handler that checks for dog state 3, which was set just above.
        GameObject.Find("Exit Camp").GetComponent<dogcampeentrancetrigger>().enabled = true;
        AO.MouseWaitIcon(false);
        GameObject.Find("MicahTarget").animation.Stop();

        GameObject.Find("Micah").transform.Find("activeOvoidanceObject").gameObject.SendMessage("ManualUpdate", true);

        yield return new WaitForSeconds(1);

        GameObject.Find("MicahTarget").transform.localPosition = new Vector3(629.1816f, -24.15471f, 5.466995f);
        GameObject.Find("Micah").transform.localPosition = new Vector3(628.7325f, -17.2624f, 6.860283f);


    }
}
