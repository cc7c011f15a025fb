/*
 * Event sequence that, on exit, starts "successTrap" if the pet's x is at most 5085 and "failTrap"
 * otherwise. For example, 5064, the point PlaceMeatInTrap walks it to, succeeds.
 */
using UnityEngine;
using System.Collections;

public class springtrap : DefaultEventSequence {

	
	IEnumerator check()
	{
		yield return null; 
	}

	public override IEnumerator SequenceEnd() 
	{
		yield return null; 
	}
	
	public override void AfterExit ()
	{
		Transform dog = GameObject.Find("pet").transform; 
		if(dog.position.x <= 5085f)
		{
			SequenceController.Instance.StartSequence("successTrap"); 
		}
		else
		{
			SequenceController.Instance.StartSequence("failTrap"); 
		}
	}

}
