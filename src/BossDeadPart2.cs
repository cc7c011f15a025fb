/*
 * Cutscene that blows out the boss room window, swaps in the background with the holed window, and
 * brings BriberioExterior down from a set start point over 4 seconds. It ends after 5 seconds and
 * AfterExit loads the rural area with a second argument.
 */
using UnityEngine;
using System.Collections;

public class BossDeadPart2 : DefaultEventSequence {
	IEnumerator explodewall(){
		GameObject.Find("BossRoomWindowExplosion").particleSystem.Play();
		AO.PlayAudioClip("Sounds/Briberio/FireExplosionSound");
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Glitch1,2f));
		AO.ChangeSprite(GameObject.Find("BackgroundImageBossRoom"),"BackgroundBossRoomHoleWindow");
		yield return null;
		AO.WarpMoveGlobal("BriberioExterior",new Vector3(5798,-645,687));
		yield return null;
		AO.PlayAudioClip("Sounds/SETCityTwo/briberiocomedown");
		// x stays 5798, so only the second coordinate changes, from 687 at the warp to -4.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(5798,-4),
		                                                               GameObject.Find("BriberioExterior"),
		                                                               4f));
	}


	public override IEnumerator SequenceEnd (){
				yield return null;
				yield return new WaitForSeconds(5);
		}
	
	public override void AfterExit (){
		AO.LoadNewLevel("SETRuralArea","BriberioFlyAwayFromCity");
	}
}
