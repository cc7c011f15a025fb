/*
 * Runs the grenade kill of the alien walker. The walker is stopped and marked destroyed, the
 * grenade is lobbed at it and removed from the inventory, and two rounds of explosion and smoke
 * effects, sounds and camera shake play at its position. The walker object is destroyed
 * afterwards. Setting allowLeavingWalkerSequence to 3 and allowing saving again opens the way on.
 * The camera is then handed back to the player before the music fades and stops. AfterExit
 * autosaves under "UmarianInfiltration".
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class ThrowGernadeAtWalker : DefaultEventSequence
{
	IEnumerator throwGernade()
	{
		GameObject walker = GameObject.Find("AlienWalker");
		
		// Both prefabs are loaded once and reused for the two blasts.
		GameObject explosionParticle = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		GameObject smokeParticle = Resources.Load("PreFabs/UFOInternal/smoke") as GameObject;
		GameObject gernade = GameObject.Find("Gernade");


		// StopWalker is started without being awaited, so the grenade throw proceeds alongside it.
		StartCoroutine(GameObject.Find("Sequences").GetComponent<StartWalkerSequence>().StopWalker());
		
		AO.MouseWaitIcon(true);
		
		walker.GetComponent<WalkerAI>().SetDestroyed();//destroyed before hit sound line
		gernade.GetComponent<GrenadeToss>().LobGernade(walker.transform);
		
		
		
		
		AO.inventory.loseinv("grenade");
		
		// Two seconds pass for the lob before the first blast.
		yield return new WaitForSeconds(2);
		
		
		
		iTween.ShakePosition(Camera.main.gameObject, new Vector3(5,0,5), 3f);
		
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		
		Instantiate(explosionParticle, walker.transform.position, explosionParticle.transform.rotation);
		Instantiate(smokeParticle, walker.transform.position, smokeParticle.transform.rotation);
		yield return new WaitForSeconds(3);
		
		Instantiate(explosionParticle, walker.transform.position, explosionParticle.transform.rotation);
		Instantiate(smokeParticle, walker.transform.position, smokeParticle.transform.rotation);
		
		AO.PlayAudioClip("MultiLevel/audio/HitPanel", .1f);
		
		yield return null;
		
		iTween.ShakePosition(Camera.main.gameObject, new Vector3(5,0,5), 2f);
		
		AO.PlayAudioClip("Sounds/UFO Internal/Explosion5");
		AO.Instance.Face("Ammut","Right");
		// The walker is destroyed only after both rounds of effects have been placed at its
		// position.
		Destroy(walker);
		ObjectstatesUFOInternal.Instance.allowLeavingWalkerSequence = 3;//can now proceeed. can now press go to the right and go to next scene
		SaveSystemV1.Instance.allowSaving = true;
		
		yield return StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 2));
		
		BackgroundMusic.Instance.FadeOutBackgroundMusic(2);
		
		// At 2.1 seconds, this wait outlasts the two-second fade, so the music is stopped only
		// after it has faded out.
		yield return new WaitForSeconds(2.1f);
		
		BackgroundMusic.Instance.StopBackgroundMusic();
		print(SceneStatesController.currentState);
		
		
	}
	
	public override void AfterExit()
	{
		SaveSystemV1.Instance.AutoSaveNoYield("UmarianInfiltration");
	}

}
