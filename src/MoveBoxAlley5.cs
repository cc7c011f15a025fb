using UnityEngine;
using System.Collections;

public class MoveBoxAlley5 : DefaultEventSequence
{
	public MoveBoxAlley5()
	{
	}
	
	IEnumerator decide()
	{
		Transform box = GameObject.Find("boxAlleyNote5").transform;
		
		// Toggles the box: right of -5800 it goes to -5811, else to -5748.
		if( box.position.x > -5800 )
		{
			yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( box, new Vector2( -5811f, -70 ), 1f ) );
		}
		else
		{
			yield return StartCoroutine( AO.Instance.MoveObjectOverTimeLerp( box, new Vector2( -5748f, -70 ), 1f ) );
		}
	}
}
