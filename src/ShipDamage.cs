/*
 * Tracks shields and hull damage for a ship, with limits loaded from ShipStats in Start. Damage
 * drains shields while they are active and the hull afterwards, then raises Damaged. Once hull
 * damage reaches MaxDamage plus DamageModifier, DestroyShip spawns the explosion, plays its sound
 * and raises Destroyed. It then destroys the object, or for the Player tag calls PlayerDead.
 */
using UnityEngine;

public class ShipDamage : MonoBehaviour 
{
	public delegate void DamageEvent ();
	
	public event DamageEvent Damaged;
	public event DamageEvent Destroyed;
	
	private float DamageModifier;
	private float DamageLevel;
	private float ShieldStrength = 100;
	
	public bool shieldsActive;
	
	public GameObject destructPrefab;
	public AudioClip explosionSound;
	
	public float MaxDamage = 100;
	public bool DestroyObjectOnDestory = true;
	
	public float maxDamage
	{
		get { return MaxDamage; }
	}
	
	public float damageModifier
	{
		get { return DamageModifier; }
	}
	
	public float shieldStrength
	{
		get { return ShieldStrength; }
	}

	public float damageLevel
	{
		get { return DamageLevel; }
	}
	
	private void Start ()
	{ 
		DefaultSettings();
	}
	
	private void DefaultSettings ()
	{
		ShipClass shipClass = GetComponent<ShipClass>();
		
		MaxDamage = shipClass.defaultStats.hullStrength;
		DamageModifier = shipClass.defaultStats.defaultHullModifier;
		ShieldStrength = shipClass.defaultStats.baseShieldStrength;
		
		// A zero or negative base shield sends all damage straight to the hull.
		if (ShieldStrength <= 0)
		{
			shieldsActive = false;
		}
		
		else
		{
			shieldsActive = true;
		}
		
	}
	
	public float GetDamageLevel ()
	{
		return DamageLevel;
	}
	
	public void Damage (float amount)
	{
		if (shieldsActive)
		{
			DamageShields (amount);
		}
		
		else
		{
			DamageHull (amount);
		}
		
		if (Damaged != null)
		{
			Damaged();
		}
	}
	
	public void DamageHull ( float amount)
	{
		// Checking before adding makes destruction fire once: with max 100 and modifier 0, hits of
		// 60, 60, 10 destroy on the second hit only.
		bool wasIntact = DamageLevel < MaxDamage + DamageModifier;
		DamageLevel += amount;
		
		if (wasIntact && DamageLevel >= MaxDamage + DamageModifier)
		{
			DestroyShip();
		}
	}
	
	public void DamageShields (float amount)
	{
		// Damage beyond the remaining shield is not carried over to the hull.
		ShieldStrength -= amount;
		
		if (ShieldStrength <= 0)
		{
			shieldsActive = false;
		}
	}
	
	public void DestroyShip ()
	{
		GameObject desPref = Instantiate (destructPrefab, transform.position, transform.rotation) as GameObject;
			
		desPref.transform.parent = transform.parent;
		
		SpaceHelperMethods.Play3dSound(explosionSound, desPref.transform);
		
		// Non-player ships may be removed; the player object stays and goes through PlayerDead
		// instead.
		if (tag != "Player")
		{
			if (Destroyed != null)
			{
				Destroyed();
			}
			
			if (DestroyObjectOnDestory)
			{
				Destroy (gameObject);
			}
		}
		
		else if (tag == "Player")
		{
			if (Destroyed != null)
			{
				Destroyed();
			}
			GetComponent<PlayerDeath>().PlayerDead();
		}
	}
	
}
