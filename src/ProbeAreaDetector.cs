/*
 * Tracks whether an object named lookingFor is inside this trigger and, on each physics step,
 * whether this detector has line of sight to it. Line of sight is lost while the target's parent
 * controller reports crouching behind a cover object whose touched side puts the cover between
 * detector and target. That test uses the bounds kept by CoverSystemContainer. A target that is no
 * longer alive drops out of range.
 */
using UnityEngine;

public class ProbeAreaDetector : MonoBehaviour {
	
	private CoverSystemContainer coverSystemCont;
	public string lookingFor = "DetectionCollider";
	public bool playerInRange;
	public bool lineOfSite;
	public Transform target;
	public float targetAimingPoint;
	public bool targetHiding = false;
	public int targetLayerMask = 262656;
	// Use this for initialization
	void Start () {
		coverSystemCont = GameObject.Find("CoverSystemContainer").GetComponent<CoverSystemContainer>();
	}
	
	void FixedUpdate () {
		if (playerInRange){
			
			targetAimingPoint = target.gameObject.GetComponent<BoxCollider>().center.y;
			
			
			// Checking isAlive first means a dead target clears playerInRange and leaves
			// lineOfSite at its last value.
			if(target.gameObject.GetComponent<ThirdPersonDamageDetector>().isAlive){
				if (target.parent.gameObject.GetComponent<ThirdPersonPlayerControllerTranslotr>().crouching){
					Hiding();
				}else{
					targetHiding = false;
				}
				
				if(!targetHiding){
					lineOfSite = true;
				}else{
					lineOfSite = false;
				}
				
			}else{
				playerInRange = false;
			}
			
		}else{
			targetHiding = false;
		}
	}
	
	private void Hiding(){
		
		// A parent name missing from coverObjects counts as not hiding, while a touchSide outside
		// the four cases leaves targetHiding unchanged.
		if(coverSystemCont.coverObjects.ContainsKey(target.parent.gameObject.name))
		{
			
			switch(coverSystemCont.coverObjects[target.parent.gameObject.name].touchSide){
				
			// The target is hidden only when the detector sits beyond the opposite edge: for
			// example, touching Top hides it from a detector whose z is below the cover's botCoor.
			case "Top":
				if(transform.position.z < coverSystemCont.coverObjects[target.parent.gameObject.name].botCoor){
					targetHiding = true;
				}else{
					targetHiding = false;
				}
				break;
			case "Bottom":
				if(transform.position.z > coverSystemCont.coverObjects[target.parent.gameObject.name].topCoor){
					targetHiding = true;
				}else{
					targetHiding = false;
				}
				break;
			case "Right":
				if(transform.position.x < coverSystemCont.coverObjects[target.parent.gameObject.name].leftCoor){
					targetHiding = true;
				}else{
					targetHiding = false;
				}
				break;
			case "Left":
				if(transform.position.x > coverSystemCont.coverObjects[target.parent.gameObject.name].rightCoor){
					targetHiding = true;
				}else{
					targetHiding = false;
				}
				break;
				
			}
			
		}else{
			targetHiding = false;
		}
	}
	
	void OnTriggerEnter(Collider collision){
		
		if(collision.gameObject.name == lookingFor){
			target = collision.gameObject.transform;
			// If a dead target enters, it is still stored as target, but playerInRange stays
			// false.
			if (target.gameObject.GetComponent<ThirdPersonDamageDetector>().isAlive)
			{
				targetAimingPoint = collision.gameObject.GetComponent<BoxCollider>().center.y;
				playerInRange = true;
			}
		}
	}
	
	void OnTriggerExit(Collider collision){
		if(collision.gameObject.name == lookingFor){
			playerInRange = false;
			lineOfSite = false;
		}
	}
	
	
}
