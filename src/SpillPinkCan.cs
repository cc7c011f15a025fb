/*
 * Event sequence that shows the pink ooze can spilling. It fades out the ooze line, tips the can,
 * plays two sounds, grows two spill sprites one after the other and then turns off the can's
 * trigger collider. SequenceEnd only waits one frame.
 */
using UnityEngine;

public class SpillPinkCan : DefaultEventSequence 
{
	 
	public override System.Collections.IEnumerator SequenceEnd()
	{

		yield return null;
	}
	
 
	/// <summary>
	/// Each scale change is awaited, so the second spill sprite only starts stretching once the
	/// first has finished its 0.2 s lerp.
	/// </summary>
	System.Collections.IEnumerator spill()
	{
		AO.Instance.FadeOutSprite("PinkOozeLine", 0.2f);
		
		GameObject.Find("PinkOozeCan").transform.localEulerAngles = new Vector3(90f, 90f, 0f);//have to do this hack because for some reason it will not receive the event
		
		AO.PlayAudioClip("Sounds/shortblip");
		
								AO.PlayAudioClip("Sounds/Spill");
		yield return StartCoroutine(GameObject.Find("PinkOozeBigSpill").GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(0.7f, 1f), 0.2f));
		
		yield return StartCoroutine(GameObject.Find("PinkOozeBigSpill2").GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(1.57f, 1f), 0.2f));
		
		// Done last, after both spill animations have completed.
		AO.TurnOffTriggerCollider("PinkOozeCan");
	}
}
