/*
 * Walks the player to a spot and waits until the character stops moving. It then faces right,
 * switches to the side-arm sprite and plays the bug spray particles and sound.
 */
using UnityEngine;
using System.Collections;

public class SprayRaccoon : DefaultEventSequence {
	
	
	private IEnumerator spray()
	{
		
		AO.MouseWaitIcon(true);
		AO.Instance.AIWalkToPointNoYield(new Vector3(-457f, 2f, -208));	
		
		yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Bik"));
		
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		

		yield return null;
		
		AO.ChangeSprite(AO.player,"Bik_SideArm1");
		
		
		ParticleSystem bugSpray = GameObject.Find("BikBugSpray").particleSystem;
		bugSpray.Play();
		// Waits for the spray sound to finish, then 2 more seconds, before facing right again.
		yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/BugSpray", 1f));
		yield return new WaitForSeconds(2f);
		
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		
	
		
	}
	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	
	
}
