/*
 * Event sequence that chains followers, with Talandra following Ammut and Bik following Talandra.
 */
using UnityEngine;
using System.Collections;

public class IntroSeq : DefaultEventSequence {


	IEnumerator bikandtalandrafollow()
	{
		AO.Instance.Follow("Talandra", "Ammut");
		AO.Instance.Follow("Bik", "Talandra");
		yield return null; 
	}
	
	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
}
