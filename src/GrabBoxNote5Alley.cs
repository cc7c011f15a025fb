using UnityEngine;
using System.Collections;

public class GrabBoxNote5Alley : DefaultEventSequence
{
	public GrabBoxNote5Alley()
	{
	}
	
	IEnumerator grab()
	{
		// This call is not yielded, so the button sequence runs alongside the push-pull set-up.
		StartCoroutine(SequenceController.Instance.StartInnerSequence("CloseBoxButtons"));
		
		Transform box = GameObject.Find("boxAlleyNote5").transform;
		Vector3 boxBottom = box.position;
		
		yield return StartCoroutine( PushPullObject.StartPushPull( box, new Vector2( boxBottom.x, boxBottom.z - 10f), AO.FacingDir.Top, string.Empty ) );
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
