using UnityEngine;
using System.Collections;

public class SpillOrangeCan : DefaultEventSequence
{
	public SpillOrangeCan()
	{
	}
	
	IEnumerator spill()
	{
		AO.Instance.FadeOutSprite("OrangeOozeLine", .2f );
		
		GameObject.Find("orangeOozeCan").transform.localEulerAngles = new Vector3(90f, 90f, 0f);
		
		AO.PlayAudioClip("Sounds/Spill");
		AO.PlayAudioClip("Sounds/shortblip");
		
		// IgniteRocketState2 treats the resulting positive x scale on OrangeOozeBigSpill as the
		// orange spill being present.
		yield return StartCoroutine( GameObject.Find("OrangeOozeBigSpill").GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp( new Vector2( .76f, 1.75f ), .2f ) );
		yield return StartCoroutine( GameObject.Find("OrangeOozeBigSpill2").GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp( new Vector2( 1.3f, 1.9f ), .2f ) );
		
		AO.TurnOffTriggerCollider("orangeOozeCan");
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
}
