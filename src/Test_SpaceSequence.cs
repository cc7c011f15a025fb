/*
 * Event sequence whose only step logs "Testing!" and yields one frame.
 */
using UnityEngine;
using System.Collections;

public class Test_SpaceSequence : DefaultEventSequence 
{
	IEnumerator Testing()
	{
		Debug.Log("Testing!");
		yield return null;
	}
	
	
}
