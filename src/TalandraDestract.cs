using UnityEngine;
using System.Collections;

public class TalandraDestract : DefaultEventSequence
{
	/// <summary>
	/// Talandra and Bik are both released from following, then Bik is set to follow Ammut directly.
	/// </summary>
	IEnumerator stopfollow(){
		yield return null;
		AO.Instance.FollowModeOff("Talandra");
		AO.Instance.FollowModeOff("Bik");

		//start following once more
		AO.Instance.Follow("Bik", "Ammut");
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
