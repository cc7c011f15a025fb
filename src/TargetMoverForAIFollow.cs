using UnityEngine;
using System.Collections;

//This script is attached to MainSceneMouseArea
//This script handles the actual movement of "MouseTarget" which is the object that the pineclone walks to
//Special Buttons, such as going to a new level, steals this objects target and does a "overridewalk"
public class TargetMoverForAIFollow : MonoBehaviour 
{
	public LayerMask mask;
	
	private RaycastHit hit;
	private GameObject curs;
	private float newy;
	private GameObject mouseTarget;
	 
	void Start()
	{
		curs = GameObject.Find("MouseCursor");
		mouseTarget = GameObject.Find("MouseTarget");
	}

	/*when the mouse is down, the scenary calculates where the point is, and
	engagecharacter determines if the scripts should interact. 
	Engagecharacter will, if not, delegate the targetmover to move the mouse to hit.point,
	Then, on the next update, the aicontroller script will receive the updated ray based off hit.point
	So, then the ai will walk to that location, unless, of course, overridewalk has been
	called.
	Please consider, this overridewalk mechanism must be enabled because the mouse position (hit.point) MUST be
	traveling from object to object to put it through overridewalk.
	In any case, attach this to MainSceneMouseArea*/
	public void MoveTarget(RaycastHit hit1)
	{
		
		if (GameManager.Instance.iMode)
			return;
		
		
		//String length of 10 evade crash
		string hitName;
		// Only the first ten characters are compared, so any name starting with "background"
		// counts; shorter names would make Substring throw.
		if (hit1.collider.gameObject.name.Length < 10)
			hitName = string.Empty;
		else
			hitName = hit1.collider.gameObject.name.ToLower().Substring(0, 10);

		bool temp = false;
		// An Interactor with overrideWalk lets the walk go through even on a clickable object.
		if (hit1.collider.GetComponent<Interactor>() != null && hit1.collider.GetComponent<Interactor>().overrideWalk)
			temp = true;
		
		//Why use tag "TriggerAllowWalk" instead of hard coding in names (aka "hit1.collider.name != "car")?
		//The latter system ties this script tightly to various objects and is therefor very susceptible to change, working only in certain instances.
		//Instead, in case you need walking over something clickable (like a door, where clicking on it would cause it to open),
		//use the TriggerAllowWalk tag instead. Everything can remain decoupled and neat.
		if (hit1.collider.tag == "TriggerAllowWalk" || hitName == "background" || temp)
		{
			// Walking is only triggered with the plain pointer cursor and no hover or blocked
			// click.
			if (!curs.GetComponent<CustomCursor>().noClickevent 
				&& !curs.GetComponent<CustomCursor>().mouseHoveringOverObject && 
				curs.GetComponent<CustomCursor>().currentPointer == "mousePointer")
				{
					AO.player.GetComponent<AngleToTarget>().target = mouseTarget.transform;//move target to new point
					
					//no overlappingbills
					newy = 0.5f + Mathf.Abs(hit1.point.z)*0.05f;
					hit1.point = new Vector3(hit1.point.x, newy, hit1.point.z);
					
					// Clicks within half a second of the last accepted one are dropped.
					if (!coolingDown)
					{
						AO.Instance.AIWalkToPointNoYield(hit1.point);
						StartCoroutine(CoolDown());
					}
				}
		}
	}
	
	IEnumerator CoolDown()
	{
		
		coolingDown = true;
		yield return new WaitForSeconds(.5f);
		coolingDown = false;
	}
	
	bool coolingDown;
		
}
