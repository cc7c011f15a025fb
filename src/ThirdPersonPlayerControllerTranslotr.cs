/*
 * Holds a public crouching flag that SetCrouch writes.
 */
using UnityEngine;

public class ThirdPersonPlayerControllerTranslotr : MonoBehaviour {


	public bool crouching;
	
	
	public void SetCrouch(bool set)
	{
		crouching = set;
	}
}
