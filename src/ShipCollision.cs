/*
 * Turns trigger contacts into damage: the other object's collisionDamage, taken from its own
 * ShipStats, is applied to this ship through ShipDamage. Enabling or disabling the component
 * toggles the collider too.
 */
using UnityEngine;

public class ShipCollision : MonoBehaviour 
{
	public AudioClip collisionSound;
	
	private StearShip stearShip;
	private ShipDamage shipDamage;
	private Collider col;
	
	public string[] collisionIgnore;
	
	private float collisionDamage;
	
	private void Awake ()
	{
		col = collider;
		stearShip = GetComponent<StearShip>();
		shipDamage = GetComponent<ShipDamage>();
	}
	
	private void Start ()
	{
		collisionDamage = GetComponent<ShipClass>().defaultStats.collisionDamage;
	}
	
	private void OnEnable ()
	{
		col.enabled = true;
	}
	
	private void OnDisable ()
	{
		col.enabled = false;
	}
	
	/// <summary>
	/// The parameter hides the field col, so every col below is the other collider.
	/// </summary>
	private void OnTriggerEnter (Collider col)
	{
		// Laser objects and layer 13 are filtered out first, then any name listed in
		// collisionIgnore.
		if (!col.gameObject.GetComponent<laserfire>() && col.gameObject.layer != 13)
		{
			foreach (string col_i in collisionIgnore)
			{
				if (col.name == col_i)
				{
					return;
				}
			}
			
			// Only fast player contacts get sound and camera shake; every other case, including a
			// slow player, still takes damage in the else branch when the other object has
			// ShipCollision.
			if (tag == "Player" && Mathf.Abs(stearShip.GetAcceleration()) > 0.4f && col.tag != "Pickup")
			{
				SpaceHelperMethods.Play3dSound(collisionSound, transform);
				
				iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("islocal", true, "amount", new Vector3 (5,5,5), "time", 1f));
				
				if (col.GetComponent<ShipCollision>())
				{
					shipDamage.Damage(col.GetComponent<ShipCollision>().collisionDamage);
				}
				
				Debug.Log (col.collider.name);
			}
			
			else if (col.GetComponent<ShipCollision>())
			{
				shipDamage.Damage(col.GetComponent<ShipCollision>().collisionDamage);
			}
		}
		
	}
}
