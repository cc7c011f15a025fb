/*
 * stopani clears boatinwater, stops BoatOnRiver's animation, sets the boat at (2685, 8, -110), and
 * enables its Baseline component.
 */
using UnityEngine;
using System.Collections;

public class PullBoatOntoLand : DefaultEventSequence {

	IEnumerator stopani (){
		yield return null;
		ObjectstatesBasteFarm.Instance.boatinwater = false;
		GameObject boat = GameObject.Find("BoatOnRiver");
		boat.animation.Stop();
		boat.transform.position = new Vector3(2685, 8, -110);
		boat.GetComponent<Baseline>().enabled = true;
		yield return null;
		yield return null;
	}

}
