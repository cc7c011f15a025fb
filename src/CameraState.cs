/*
 * During Awake, stores each camera state from the inspector in a static table keyed by its name.
 */
using UnityEngine;
using System.Collections;

public class CameraState : MonoBehaviour 
{
	public CamState[] camerastates; // the camera states to be saved
	
	public static Hashtable camerastateHash = new Hashtable();
	
	private void Awake()
	{
		for(int x = 0; x < camerastates.Length; x++)
		{
			// A repeated name replaces the earlier entry instead of throwing.
			camerastateHash[camerastates[x].name] = camerastates[x];
		}
	}
} 
