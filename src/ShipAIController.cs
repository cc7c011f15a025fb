/*
 * Steers the ship that is this object's parent. Thrust maps a ShipSpeed step to a fraction of the
 * ship's highPositiveSpeed. RotateToTarget turns the ship toward the current target at turnRate
 * degrees per second and reports progress through rotating. SetTarget must be called before
 * RotateToTarget or WithinDistanceToTargetRadius.
 */
using UnityEngine;

public class ShipAIController : MonoBehaviour 
{
	public enum ShipSpeed
	{
		FullSpeed,
		ThreeQuarters,
		HalfSpeed,
		QuarterSpeed,
		FullStop
	}

	private GameObject shipToControl;
	private StearShip shipStear;

	private Transform target;
	private Transform trans;

	public float turnRate = 10;

	private bool _rotating;
	
	private void Awake()
	{
		// Position and rotation are read from and applied to the parent, not to this object.
		trans = transform.parent;
		ConnectToShip(transform.parent.gameObject);
	}
	
	private void ConnectToShip(GameObject obj)
	{
		shipToControl = obj;
		shipStear = shipToControl.GetComponent<StearShip>();
	}
	
	public void Thrust(ShipSpeed sp)
	{
		float speed = 0;
		switch (sp)
		{
		case ShipSpeed.FullSpeed: speed = shipStear.highPositiveSpeed; break;
		case ShipSpeed.ThreeQuarters: speed = shipStear.highPositiveSpeed * 0.75f; break;
		case ShipSpeed.HalfSpeed: speed = shipStear.highPositiveSpeed / 2; break;
		case ShipSpeed.QuarterSpeed: speed = shipStear.highPositiveSpeed * 0.25f; break;
		case ShipSpeed.FullStop: speed = 0; break;
		default: speed = 0; break;
		}
		
		shipStear.DirectlySetDesiredSpeed(speed);
	}

	public bool rotating
	{
		get { return _rotating; }
	}

	public void RotateToTarget ()
	{
		Vector3 targetDir = target.position - trans.position;

		if (shipStear.reverseThrust)
		{
			// With reverse thrust the ship turns to face directly away from the target.
			targetDir = -targetDir;
		}

		// rotating stays true until forward matches the target direction within Unity's vector
		// equality tolerance.
		if (trans.forward != targetDir.normalized)
		{ 
			_rotating = true;

			// Step in radians: turnRate 10 at 0.02 s per frame gives 10 × 0.01745 × 0.02 ≈ 0.0035
			// rad per call.
			var rotation = Vector3.RotateTowards (trans.forward, targetDir, turnRate * Mathf.Deg2Rad * Time.deltaTime, 1);
			trans.rotation = Quaternion.LookRotation (rotation);

		}

		else
		{
			_rotating = false;
		}
		
	}

	public bool WithinDistanceToTargetRadius (float closeDistance)
	{
		float distance = Vector3.Distance(trans.position, target.position);
		
		if (distance < closeDistance)
		{			
			return true;
		}
		return false;
	}

	public void SetTarget (Transform targ)
	{
		target = targ;
	}

	public Transform GetTarget ()
	{
		return target;
	}

}
