/*
 * Torture cutscene: preload starts the floor particles, then sparks and a sound play,
 * TorturedBaste fades out, and the music and screen fade. AfterExit resets the state and loads the
 * Briberio level.
 */
using UnityEngine;
using System.Collections;

public class BossTorture : DefaultEventSequence {


	public override void SequencePreload(){
		GameObject.Find("BossFloorParticles").particleSystem.Play();
	}
	IEnumerator glitch(){
		yield return null;
	}
	IEnumerator glitch2(){
		yield return null;
	}
	
	IEnumerator torture(){
		yield return null;
		ParticleSystem elec =  GameObject.Find("TorturedBasteElec").particleSystem;
		GameObject.Find("GuardTaserElec").particleSystem.Play();
		elec.Play();
		AO.PlayAudioClip("Sounds/SETCityTwo/torturesound");
		// The music fade starts 4.5 seconds in, the screen fade at 6.5 seconds, and the step ends
		// at 12.5 seconds.
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("TorturedBaste").GetComponent<SpriteTranslator>().FadeOutSprite(3f);
		yield return new WaitForSeconds(4f);
		AO.FadeOutGlobalMusic(5f);
		yield return new WaitForSeconds(2f);
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(6f);
	}

	
	
	public override IEnumerator SequenceEnd (){
		yield return null;
	}

	
	public override void AfterExit (){
		// The state is set before LoadNewLevel so that the loaded level reads Default.
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.Default;
		AO.LoadNewLevel("Briberio");
	}
}
