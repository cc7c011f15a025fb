/*
 * Base for chase-scene hazards: Start caches the fire and movement components on the same object,
 * schedules self-destruction after liveTime seconds, then calls the subclass Setup. When a
 * Player-tagged collider enters the trigger, the player gets a Hit message with collisionDamage
 * and an explosion spawns at the contact point. That hit is skipped when canBeJumped is set and
 * the player's movement controller reports IsJumping.
 */
using UnityEngine;

/*
 base class that handles chaseMode stuff for enemies at least in chase scene
*/
public abstract class ChasingAI : MonoBehaviour {

	[System.NonSerialized]
	public ChaseModeFireBlaster fireCon;
	[System.NonSerialized]
	public ChaseVehicleMovementController moveMentCon;
	public float horizontalMoveSpeed;
	public float verticalMoveSpeed;
	public float fireStartDelay = 1;
	public float fireRate = 1;

	public float AudioVolume = 1;

	public float liveTime = 3;

	public bool AttachedToBackground = false;
	public GameObject explosionPrefab;
	public float collisionDamage = 100;
	public AudioClip explosionSound;
	public bool canBeJumped;
	public bool overrideZPos;
	public float zPos;

	void Start () {
		fireCon = GetComponent<ChaseModeFireBlaster>();
		moveMentCon = GetComponent<ChaseVehicleMovementController>();
		Destroy(gameObject, liveTime);
		Setup ();
	}

	void OnTriggerEnter(Collider col){
		if(col.tag != "Player"){
			return;
		}
		if(canBeJumped){
			if(col.GetComponent<ChaseVehicleMovementController>().IsJumping == true){
				return;
			}
		}
		// DontRequireReceiver means a player object without a Hit method raises no error.
		col.gameObject.SendMessage ("Hit",collisionDamage,SendMessageOptions.DontRequireReceiver);
		Instantiate(explosionPrefab,col.ClosestPointOnBounds(transform.position), explosionPrefab.transform.rotation);
		if(explosionSound != null){
			AudioSource.PlayClipAtPoint(explosionSound,transform.position,AudioVolume);
		}
	}

	public abstract void Setup();
}
