/*
 * Every half second, after a 2 second delay, sets star particle speed to 50 times the player's
 * desired speed, negated when NoPhysicalFwdMovement is set. It then switches between sparse
 * long-lived and dense short-lived emission.
 */
using UnityEngine;

public class ShipStars : MonoBehaviour 
{
	private ParticleSystem particles;
	private StearShip ship;
	
	private void Start ()
	{
		particles = particleSystem;
		ship = GameObject.FindGameObjectWithTag("Player").GetComponent<StearShip>();
		
		InvokeRepeating("UpdateStarSpeed", 2.0f, 0.5f);
	}
	
	private void UpdateStarSpeed ()
	{
		float desSpeed = ship.desiredSpeed;
		
		if (ship.NoPhysicalFwdMovement)
		{
			desSpeed *= -1;
		}
		
		particles.startSpeed = 50 * desSpeed;
		
		// A desired speed of 2 gives start speed 100, below 101, so sparse mode applies.
		if (particles.startSpeed < 101 && !ship.NoPhysicalFwdMovement)
		{
			particles.startLifetime = 10;
			particles.emissionRate = 1;
		}
		
		else
		{
			particles.startLifetime = 1.5f;
			particles.emissionRate = 10;
		}
	}
}
