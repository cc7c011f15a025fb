/*
 * Raccoon behaviour in the camp. Update watches the shared raccooncampsitetrigger counter and, at
 * 5, runs raccoontrigger. That method sets the counter to 6 so it fires once, plays the entrance
 * animations and activates the Hex question. The other public methods are steps called from
 * animations and sequences: the flashlight runaway, two end placements, and two dog-chase
 * coroutines that use the Dog and Exit Camp objects cached in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RaccoonCampSiteTrigger : MonoBehaviour {
	public AudioClip raccoonsound;
	public bool flashtrigger;
	GameObject dog;
	GameObject trigger;
	
	// Use this for initialization
	void Start () {
		dog = GameObject.Find("Dog");
		trigger = GameObject.Find("Exit Camp");
	}
	
	// Update is called once per frame
	void Update () {
		// Matches only exactly 5. The exitconv handlers raise the counter to at most 5, and
		// raccoonend2 and DogSelfFunctions.dogend2 set it to 7.
		if (Objectstates.Instance.raccooncampsitetrigger == 5)  {
			raccoontrigger();
		}
	}
	public void raccoonplaysound() {
		AO.sounds.raccoonsoundMulti(0.7f);
	}
	public void dogwolf() {
        InteractionDialogue.SetActiveObject(GameObject.Find("Dog"));
        SequenceController.Instance.StartSequence("dogwolf");
	}
	public void raccoontrigger() {
		AO.gamePointer.SendMessage("MouseWaitIcon", true);
		AO.Instance.AIWalkToPointNoYield(new Vector3(660, 1, -119));
		AO.player.GetComponent<AngleToTarget>().target = transform;
		GameObject.Find("RaccoonTarget").animation.Play("RaccoonTargetCampEntranceandExit");
		this.animation.Play("RaccoonCampEntranceandExit");
		Objectstates.Instance.raccooncampsitetrigger = 6;
		GameObject.Find("Micah").GetComponent<Interactor>().overrideMoveToPoint = true;
		AO.dialoguebox.page = 3;
		AO.dialoguebox.ActivateQuestion("Hex");
	}

	public void raccoonFlashlight() {
		AO.gamePointer.SendMessage("MouseWaitIcon", true);
		this.GetComponent<AngleToTarget>().enabled = true;
		GameObject.Find("RaccoonTarget").animation.Play("RaccoonFlashlightRunaway");
		this.animation.Play("RaccoonFlashlight");
	}

	public void bikflashlighttrigger() {
		AO.player.GetComponent<AIFollowNew>().ForceMoveAvoid();
	}
	public void raccoonflashlighttrigger() {
	}
	public void raccoonend1() {
		transform.position = new Vector3(-350f, 0.04f, -213f);
		// The move-to point is 15 lower in x and 5 lower in z than the new position, giving (-365,
		// 0.04, -218).
		GetComponent<Interactor>().moveToPoint = transform.position - new Vector3(15f, 0f, 5f);
	}
	public void raccoonend2() {
		// 7 is past the trigger value 5, and disabling the component also stops Update.
		Objectstates.Instance.raccooncampsitetrigger = 7;
		enabled = false;
	}
	public IEnumerator dogchaseraccoon1() {
		dog.animation.Play("DogRunAfterRaccoon");
		AO.Instance.Face("Bik", "Bottom");
		yield return new WaitForSeconds(2f);//need this wait so we dont stomp over the dial statement with these instructions
        yield return StartCoroutine(InteractionDialogue.Instance.SpeakSp("Bik", "!"));//activate thought bubble statement

		AO.MouseWaitIcon(true);

		// The walk starts without waiting. The 5 seconds below run alongside it before Bik is
		// turned toward Exit Camp.
		AO.Instance.AIWalkToPointNoYield(new Vector3(796, 1, -145));
		InteractionDialogue.SetActiveObject(GameObject.Find("Exit Camp"));

		yield return new WaitForSeconds(5f);
		AO.player.GetComponent<AngleToTarget>().target = GameObject.Find("Exit Camp").transform;
		// Uses the Exit Camp object cached in Start, so Start must have run before this coroutine
		// reaches this line.
		trigger.GetComponent<TriggerAnimation>().allowpast = true;
	}
	public IEnumerator dogchaseracoon2() {
		AO.Instance.AIWalkToPointNoYield(new Vector3(-708, 1, -140));
		yield return new WaitForSeconds(3f);
		dog.animation.Play("DogRunAfterRaccoonWoods");
		yield return new WaitForSeconds(2f);
	}
}
