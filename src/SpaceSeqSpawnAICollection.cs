/*
 * Runs a list of movement behaviours one after another on top of the base AI motion, each started
 * by the method whose name matches its enum value.
 */
using UnityEngine;
using System.Collections;

public class SpaceSeqSpawnAiCollection : SpaceSeqSpawnerAIBase
{
	
	public enum behaviour { FlyOff, ChasePlayer, GoStraight }
	
	[System.Serializable]
	public class sequence
	{
	public behaviour behavior;	
	public float startDelay = 0f;
	public float runFor = 5f;
	}
	
	public float StartDelay = 0f;
	public float flyOffSpeed = 50f;
	public float chaseRadius = 50f;
	public sequence[] sequenceArray;
	
	public override void Start()
	{
		base.Start();
		StartCoroutine( StartAfterDelay() );
	}
	
	IEnumerator StartAfterDelay()
	{
		yield return new WaitForSeconds(StartDelay);
		
		foreach(sequence seq in sequenceArray)
		{
			yield return new WaitForSeconds(seq.startDelay);	
			// Enum names must equal the method names, because the coroutine is started by string
			// with runFor as its argument.
			yield return StartCoroutine( seq.behavior.ToString() , seq.runFor );
		}
	}
	
	IEnumerator FlyOff( float runFor )
	{
		yield return null;
		
		//turn off bounds
		MaxX = 5000f;
		MinX = -5000f;
		MaxY = 5000f;
		MinY = -5000f;
		
		horzSpeed += flyOffSpeed;
		
		sprite.ChangeSpriteScaleOverTime(new Vector2(0f,0f), 3f);
		
		Destroy(gameObject , 3.5f);
	}
	
	IEnumerator ChasePlayer( float runFor )
	{
		float timeTocomplete = Time.time + runFor;
		while(this.enabled && Time.time < timeTocomplete)
		{
			Vector3 playerPosition = ship.transform.position;
			// Recentres the bounce box on the player every 0.25 s, so player x 100 with radius 50
			// gives a range of 50 to 150.
			MaxX = playerPosition.x + chaseRadius;
			MinX = playerPosition.x - chaseRadius;
			MaxY = playerPosition.y + chaseRadius;
			MinY = playerPosition.y - chaseRadius;
			yield return new WaitForSeconds(0.25f);
		}
	}
			
	IEnumerator GoStraight( float runFor )
	{
		vertSpeed = 0f;
		horzSpeed = 0f;
		
		yield return null;
	}
	
}
