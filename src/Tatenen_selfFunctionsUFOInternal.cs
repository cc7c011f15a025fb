/*
 * exitconv force-ends the dialogue box that is open.
 */
using UnityEngine;

public class Tatenen_selfFunctionsUFOInternal : MonoBehaviour
{
    public Tatenen_selfFunctionsUFOInternal()
    {
    }
	
	void exitconv()
	{
		AO.dialoguebox.ForceEnd();
	}
}
