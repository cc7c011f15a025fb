using UnityEngine;
using System.Collections;

public class LasersMoving : DefaultEventSequence
{
	/// <summary>
	/// Holds one entry per laser; every slot is null before StartLasers and after StopLasers.
	/// </summary>
	MoveLaser[] lasers = new MoveLaser[4];
	
	public LasersMoving()
	{
	}
	
	public IEnumerator StartLasers()
	{
		yield return null;
		
		// Non-default platforms get slower speeds; for example, laser1 uses 95 instead of 125.
		if( GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default )
		{
			lasers[0] = new MoveLaser( GameObject.Find("laser1"), 125f, 15583f);
			lasers[1] = new MoveLaser( GameObject.Find("laser2"), 155f, 15596f);
			lasers[2] = new MoveLaser( GameObject.Find("laser3"), 174f, 15624f);
			lasers[3] = new MoveLaser( GameObject.Find("laser4"), 140f, 15608f);
		}
		else
		{
			lasers[0] = new MoveLaser( GameObject.Find("laser1"), 95f, 15583f);
			lasers[1] = new MoveLaser( GameObject.Find("laser2"), 115f, 15596f);
			lasers[2] = new MoveLaser( GameObject.Find("laser3"), 150f, 15624f);
			lasers[3] = new MoveLaser( GameObject.Find("laser4"), 110f, 15608f);
		}		
		
		AO.PlayRepeatingSound( "Sounds/SETCityOne/lasersmoving", "lasersmovingsound" );

		ObjectstatesSETCityOne.Instance.lasersactive = true;
	}
	
	public void PauseLasers()
	{
		for( int a = 0; a < 4; a++ )
		{
			lasers[a].Pause();
		}
	}
	
	public void ResumeLasers()
	{
		for( int a = 0; a < 4; a++ )
		{
			lasers[a].Resume();
		}
	}
	
	public void StopLasers()
	{
		for( int a = 0; a < 4; a++ )
		{
			lasers[a].Stop();
			lasers[a] = null;
		}
		
		ObjectstatesSETCityOne.Instance.lasersactive = false;		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
	
	
	/// <summary>
	/// Wraps one laser object. On construction it records the starting x, re-enables the bottom
	/// beam collider and starts the movement.
	/// </summary>
	public class MoveLaser
	{
		GameObject laser;
		float speed;
		float rightMax;
		float origPos;
		
		public MoveLaser( GameObject laserObj, float laserSpeed, float rightCoordMax  )
		{
			laser = laserObj;
			speed = laserSpeed;
			rightMax = rightCoordMax;
			origPos = laser.transform.position.x;
			
			laser.transform.Find("laserBeamBottom").collider.enabled = true;
			
			move();
		}
		
		void move()
		{
			// Moves linearly in a ping-pong between the current x and rightMax; for example,
			// laser1 travels back and forth to x = 15583.
			iTween.MoveTo( laser, iTween.Hash("x", rightMax, "speed", speed, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear ) );
		}
		
		public void Stop()
		{
			iTween.Stop( laser );
			
			// Snaps the laser back to the x recorded at construction and keeps its y and z.
			laser.transform.position = new Vector3( origPos, laser.transform.position.y, laser.transform.position.z);
		}
		
		public void Pause()
		{
			iTween.Pause( laser );
		}
		
		public void Resume()
		{
			iTween.Resume( laser );
		}
	}
}
