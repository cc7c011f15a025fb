/*
 * Moves a sock to the other side of the room each time it is touched. The player walks to the sock
 * and faces up. The sock then moves to the opposite marker while animateSock squashes it and plays
 * a sound every 0.4 seconds. When the move ends, the animation is stopped and the sock's scale is
 * reset. currentPos keeps track of which side the sock is on between touches.
 */
using UnityEngine;
using System.Collections;

public class TouchSock : DefaultEventSequence 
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
	/// Has no initializer, so it starts as left and the first touch sends the sock right. The
	/// middle value is never assigned here, and left and right are the only cases handled below.
	/// </summary>
	positions currentPos;
	bool animating;
	
	IEnumerator movesock()
	{
		sock = GameObject.Find("sock").transform;
		sockSp = sock.GetComponent<SpriteTranslator>();
		AO.Instance.AIWalkToPointNoYield(sock.position);
		
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Ammut"));
		AO.Instance.Face("Ammut", AO.FacingDir.Top);
		
		if(currentPos == positions.left)
		{
			// The animation is started by name, so the StopCoroutine call by name below can stop
			// it.
			StartCoroutine("animateSock");
			yield return StartCoroutine(AO.Instance.MoveObjTowards(sock, GameObject.Find("sockRight").transform.position, 20));
			currentPos = positions.right;
		}
		else if(currentPos == positions.right)
		{
			StartCoroutine("animateSock");
			
			yield return StartCoroutine(AO.Instance.MoveObjTowards(sock, GameObject.Find("sockLeft").transform.position, 20));
			currentPos = positions.left;
		}

		// Stops the squash loop once the move coroutine finishes. The scale is then reset, because
		// the loop may have stopped while the sock was squashed to 0.7.
		StopCoroutine("animateSock");
		sockSp.scale = new Vector2(1,1);
	}
	
	IEnumerator animateSock()
	{
		animating = true;
		while(animating)
		{
			sockSp.scale = new Vector2(.7f,1);
			SoundEffects.PlayAudioClip("Sounds/sockMove", .3f);
			// Each half-cycle takes 0.4 seconds, so one squash-and-release cycle plays two sounds
			// in 0.8 seconds.
			yield return new WaitForSeconds(.4f);
			sockSp.scale = new Vector2(1,1);
			SoundEffects.PlayAudioClip("Sounds/sockMove", .3f);
			yield return new WaitForSeconds(.4f);
		}
	}
}
