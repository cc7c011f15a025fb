/*
 * Picking up the bread plays TatenenNotLooking if Tatenen is more than 200 units from the bread or
 * not facing it, and TatenenLooking otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class pickUpTatenenSlice : DefaultEventSequence {
	
	IEnumerator decide()
	{
		GameObject tatenen = GameObject.Find("Tatenen");
		GameObject bread = GameObject.Find("BreadSliceTatenenTable");
		if(Vector3.Distance(tatenen.transform.position, bread.transform.position) > 200 || 
			!TatenenLookingAtSandwich(tatenen))
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TatenenNotLooking"));
		}
		else
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("TatenenLooking"));
		}
		yield return null;
	}
	
	/// <summary>
	/// Facing up counts as not looking. Left counts only at x 718 or more, and right only at x 718
	/// or less. Down and any other value count as looking. For example, facing left at x 700
	/// returns false.
	/// </summary>
	private bool TatenenLookingAtSandwich(GameObject tat)
	{
		string direction = tat.GetComponent<IsMoving>().direction;
		switch(direction)
		{
		case "up":
			return false;
		case "left":
			if(tat.transform.position.x < 718)
				return false;
			return true;
		case "right":
			if(tat.transform.position.x > 718)
				return false;
			return true;
		case "down":
		default:
			return true;
		}
	}
}
