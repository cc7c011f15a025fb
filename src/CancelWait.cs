/*
 * Sets AO.Instance.cancelWait to true whenever this object receives OnInputDown.
 */
using UnityEngine;

public class CancelWait : MonoBehaviour {
	
	void OnInputDown()
	{
		AO.Instance.cancelWait = true;
	}
}
