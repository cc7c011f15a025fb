/*
 * Works like the room sock in TouchSock, using the bedroom's sock and its markers. The player
 * walks to the sock, faces down, and the sock moves to the opposite marker while a squash loop
 * plays. This version uses the player object's name instead of a fixed name, and it loads the
 * sound clip itself and plays it at a point. SequenceEnd is overridden to yield one frame.
 */
using UnityEngine;
using System.Collections;

public class TouchSockBedRoom : DefaultEventSequence 
{
	Transform sock;
	SpriteTranslator sockSp;
	
	enum positions
	{
		left,
		middle,
		right
	}
	
	/// <summary>
	/// Starts on the right, unlike TouchSock, so the first touch sends this sock left.
	/// </summary>
	positions currentPos = positions.right;
	bool animating;
	
	
	IEnumerator chasesock()
	{
		sock = GameObject.Find("sockAmmutsRoom").transform;
		sockSp = sock.GetComponent<SpriteTranslator>();
		AO.Instance.AIWalkToPointNoYield(sock.transform.position);
		
		// Waits for the player to finish walking before facing and moving the sock.
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove(AO.player.name));
		AO.Instance.Face(AO.player.name, AO.FacingDir.Bottom);
		
		if(currentPos == positions.left)
		{
			
			StartCoroutine("animateSock");
			yield return StartCoroutine(AO.Instance.MoveObjTowards(sock, GameObject.Find("sockAmmutRoomRight").transform.position, 20));
			currentPos = positions.right;
		}
		else if(currentPos == positions.right)
		{
			StartCoroutine("animateSock");
			
			yield return StartCoroutine(AO.Instance.MoveObjTowards(sock, GameObject.Find("sockAmmutRoomLeft").transform.position, 20));
			currentPos = positions.left;
		}

		// The scale is reset after stopping, because the loop may end while the sock is squashed
		// to 0.7.
		StopCoroutine("animateSock");
		sockSp.scale = new Vector2(1,1);
	}
	
	IEnumerator animateSock()
	{
		// Loads the clip each time the animation starts. It is played at this component's
		// position, not at the sock's position.
		AudioClip moveSound = Resources.Load("Sounds/sockMove") as AudioClip;
		animating = true;
		while(animating)
		{
			sockSp.scale = new Vector2(.7f,1);
			AudioSource.PlayClipAtPoint(moveSound, transform.position, .2f);
			yield return new WaitForSeconds(.4f);
			sockSp.scale = new Vector2(1,1);
			AudioSource.PlayClipAtPoint(moveSound, transform.position, .2f);
			yield return new WaitForSeconds(.4f);
		}
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
}
