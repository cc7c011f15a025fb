/*
 * Dog handlers. dogend1 and dogend2 place the dog at fixed points and set its move target; dogwolf
 * and dogBikChase2 start the sequences of the same name.
 */
using UnityEngine;

public class DogSelfFunctions : MonoBehaviour {
	

	
	void dogend1() {
		transform.position = new Vector3(-1007f, 8f, -226f);
		this.GetComponent<Interactor>().moveToPoint = new Vector3(-848f, 8f, -148f);
	}
	void dogend2() {
		transform.position = new Vector3(-908f, 8f, -155f);
		this.GetComponent<Interactor>().overrideMoveToPoint = true;
		this.GetComponent<AngleToTarget>().target = GameObject.Find("Bik").transform;
		// Also sets raccooncampsitetrigger to 7, past the 5 that RaccoonCampSiteTrigger.Update
		// reacts to.
		Objectstates.Instance.dog = 2;
		Objectstates.Instance.raccooncampsitetrigger = 7;
		GameObject.Find("Micah").GetComponent<Interactor>().overrideMoveToPoint = false;
	}
	void dogwolf() {
        SequenceController.Instance.StartSequence("dogwolf");

	}
	void dogBikChase2() {
        SequenceController.Instance.StartSequence("dogBikChase2");
	}
}
