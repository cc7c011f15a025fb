using UnityEngine;
using System.Collections;

/// <summary>
/// Event in which the ant lion lunges at the guard Houn4, the guard is removed, and the guard's
/// blaster is left where the guard stood.
/// </summary>
public class GuardEatenByChomper: DefaultEventSequence {
	
	public override void SequencePreload()
	{
		// Baseline is disabled before the warp so the ant lion keeps the given z instead of being
		// re-layered.
		GameObject.Find("AntLion").GetComponent<Baseline>().enabled = false;
		AO.WarpMoveGlobal("AntLion",new Vector3(-5667,11,48));

	}
	
	IEnumerator movechomper()
	{
		
		//play the anim
		StartCoroutine(GameObject.Find("AntLionInner").GetComponent<AntLionAnimation>().StartAnimation(true));	
		
		//change its z pos so we can turn off the baseline.
		Transform antLionInner = GameObject.Find("AntLionInner").transform;
		// Zeroing the inner local z keeps the sprite depth fixed once its Baseline is turned off
		// on the next line.
		antLionInner.localPosition = new Vector3(antLionInner.localPosition.x, antLionInner.localPosition.y, 0);
		antLionInner.gameObject.GetComponent<Baseline>().enabled = false;
		//move the ant lion out in front of the lamp
			
		AO.WarpMoveGlobal("AntLion", new Vector3(-5667,25,48));
		
		GameObject houn = GameObject.Find("Houn4");
		// Lunge target is 90 units left of the guard and 25 further in z, e.g. a guard at (-5500,
		// 11, 40) gives (-5590, 11, 65).
		Vector3 moveToPoint = new Vector3(houn.transform.position.x-90, houn.transform.position.y, houn.transform.position.z+25);
		//make it lunge at the guard over something along this:
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(moveToPoint, GameObject.Find("AntLion"), 3));
		
		AO.PlayAudioClip("Sounds/Briberio/AntLionWalk", 0.4f);
		// Matches the three-second duration of the lunge movement started above.
		yield return new WaitForSeconds(3f);
		AO.PlayAudioClip("Sounds/Briberio/AntLion", 0.5f);
		
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect2, 2.0f));
		yield return new WaitForSeconds(1);
		AO.DisableCharacter("Houn4");
		// The two waits total 2.1 seconds: the guard is disabled one second into the distort
		// effect, before the two-second effect ends.
		yield return new WaitForSeconds(1.1f);
		
		//jerk the ant lion back to its original position
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-5667,11,48), GameObject.Find("AntLion"), 2));
		
		// Houn4 is disabled but still found by name here, so the blaster lands at the guard's last
		// position.
		AO.WarpMoveGlobal("BlasterOnGround",GameObject.Find("Houn4").transform.position);

	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		// Returns the zoom to regular over two seconds after the event ends.
		yield return StartCoroutine(CameraZoom.Instance.Zoom2DCameraOverTime(CameraZoom.CameraZoomLevels.regular, 2));
	}
	
	
	

}
