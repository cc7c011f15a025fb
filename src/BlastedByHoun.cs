/*
 * Houn4 draws its gun toward whichever side the player is on and fires a laser at the player.
 * After the sequence exits, the wait icon shows and the screen fades out over two seconds.
 */
using UnityEngine;
using System.Collections;

public class BlastedByHoun : DefaultEventSequence {	
	
	private IEnumerator fireatammut(){
		
		yield return null;
		
		FireBlasterTimer fire= GameObject.Find("Houn4").GetComponent<FireBlasterTimer>();
		
		fire.SetTarget(AO.player, "AmmutDestroyedNoDeathMenu");
		
		fire.FireLaser();
		
		
	}
	
	private IEnumerator takeoutgun(){
		
		GameObject houn=GameObject.Find("Houn4");
		
		float hounX=houn.transform.position.x;
		
		float AmmutX=AO.player.transform.position.x;
		
		// Both branches pass FacingDir.Left; only the gun sprite differs by side.
		if(AmmutX<hounX){
			AO.Instance.FaceAndShowSprite("Houn4", AO.FacingDir.Left, "Houn-GunLeft");
		} else {
			AO.Instance.FaceAndShowSprite("Houn4", AO.FacingDir.Left, "Houn-GunRight");
		}
		
		yield return null;
		
	}
	
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
	
	public override void AfterExit() {
		StartCoroutine(After());
	}
	
	private IEnumerator After(){
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1f);
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);
		
	}
	
}
