/*
 * Box-climbing sequence: Bik walks to the box at z -88 and faces up, then is warped 24 units above
 * the box on z and turned to face down. After that, the jump buttons are realigned.
 */
using UnityEngine;
using System.Collections;

public class ClimbBox : DefaultEventSequence {
	

	IEnumerator walktobox () {
		
		
		
		Vector3 boxPos = GameObject.Find("boxAlleyNote5").transform.position;
		
		// Only x comes from the box; z is fixed at -88.
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(boxPos.x, -88)));
		
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		
	}
	
	IEnumerator climb () {
		
		
		yield return null;
		
		Vector3 BoxTop= GameObject.Find("boxAlleyNote5").transform.position;
		
		BoxTop = new Vector3(BoxTop.x,BoxTop.y,BoxTop.z+24);
		
		
		AO.WarpMoveGlobalPlayerCharacter(BoxTop);
		
		yield return null;
		
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		
		// JumpOnDumpster is realigned only when the box top is left of x -5784, while JumpDown is
		// always realigned.
		if (BoxTop.x<-5784) {
			
		GameObject.Find("JumpOnDumpster").GetComponent<TextButtonBase>().Align();
		
		}
		GameObject.Find("JumpDown").GetComponent<TextButtonBase>().Align();
		
	}
	
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		
		
	}
	
	public override void AfterExit () {
		
		
	}
	
}
