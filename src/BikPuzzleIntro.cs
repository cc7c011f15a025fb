/*
 * Runs a chain of cutscene coroutines. The player hovers on the boots, Tatenen walks and then
 * flies down, and the player takes off. Two flight shots then pass through the CliffArea and
 * WindmillArea states, landing in BikSecondArea, and umarianbeamin plays the beam-in at
 * LookingOverLedge before returning. Both flight coroutines stop the boots glow, freeze the
 * walking animation and disable Baseline. They then park the player at the origin, load a state,
 * shrink and warp the sprite, fade in, grow the sprite while moving it, and fade out. loadnewstate
 * runs both flights in turn and then undoes that setup, so the flights are balanced only when run
 * through it.
 */
using UnityEngine;
using System.Collections;

public class BikPuzzleIntro : DefaultEventSequence {

	public override void SequencePreload()
	{
		AO.Instance.ChangeBackgroundMusic("Music/BikGravBoots", false);
	}

	IEnumerator bikhovers(){
		// The shadow sprite is dropped at the player's starting position before the lift, so it
		// stays there while the player moves toward (-2997, 2, 5).
		AO.WarpMoveGlobal("Bik_shadow", AO.player.transform.position);
		AO.TurnOnSprite("Bik_shadow");
		// The player's own shadows stay off while the shadow sprite stands in; ResumeShadows in
		// loadnewstate undoes this.
		AO.player.GetComponent<SpriteShadowCaster>().TurnOffShadows();
		AO.DisableCharacterWalkingAni("Bik");
		AO.player.transform.Find("GravBootsGlow").particleSystem.Play();
		AO.PlayAudioClip("Sounds/Baste/GravBoots");
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-2997, 2, 5), AO.player, 2.0f, iTween.EaseType.easeInOutQuad));
	}

	IEnumerator tatflydown(){
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-2997, -56)));
		GameObject tatenen = GameObject.Find("Tatenen");
		AO.Instance.StopCharacterAnim(tatenen);
		tatenen.transform.Find("GravBootsGlow").particleSystem.Play();
		// Not awaited: the 2-second move runs alongside the reversed boot sound, and the 2-second
		// wait below matches it, so the landing effects fire as the move ends.
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-3066, 2, -60), tatenen, 2.0f, iTween.EaseType.easeInOutExpo));
		AO.PlayAudioClipReverse("Sounds/Baste/GravBoots", 1f);
		yield return new WaitForSeconds(2.0f);
		AO.PlayAudioClip("Sounds/shortblip");
		// The landing undoes the flight setup: the shadow sprite goes off, the glow stops and real
		// shadows resume.
		AO.TurnOffSprite("Tat_shadow");
		tatenen.transform.Find("GravBootsGlow").particleSystem.Stop();
		tatenen.GetComponent<SpriteShadowCaster>().ResumeShadows();
		yield return new WaitForSeconds(2.0f);
		AO.Instance.Face("Tatenen", AO.FacingDir.Right);
	}

	IEnumerator bikflyoff(){
		yield return null;
		AO.PlayAudioClip("Sounds/Baste/BikTakeOff");
		// Started without waiting, so bikflyoff returns right after the take-off begins.
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(-2997, 2, 2000), AO.player, 2.0f, iTween.EaseType.easeInOutQuad));
	}

	IEnumerator FlyToHillArea () {
		// Music here goes through BackgroundMusic.Instance, not AO.Instance as in SequencePreload.
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BackgroundWind");
		// The glow's particle system is looked up once and reused for both Stop and the later
		// Play.
		ParticleSystem boots = AO.player.transform.Find("GravBootsGlow").particleSystem;
		boots.Stop();
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		yield return null;
		AO.DisableCharacterWalkingAni("Bik");
		AO.player.GetComponent<Baseline>().enabled = false;
		yield return null;
		AO.player.transform.position = new Vector3(0, -1);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("CliffArea"));
		// A duration of 0 sets the scale to 0.05 at once; at the line with the 3.0f duration it
		// grows to 0.5 over 3 seconds while the position lerp runs for 5.
		AO.Instance.ChangeSpriteScaleOverTime(new Vector2(0.05f, 0.05f), 0, "Bik");
		AO.WarpMoveGlobal("Bik", new Vector3(2285, -1, -4));
		yield return null;
		AO.Instance.FadeIn(1.0f);
		yield return new WaitForSeconds(2.0f);
		boots.Play();
		AO.PlayAudioClip("Sounds/Baste/BikTakeOff", 0.2f);
		AO.Instance.ChangeSpriteScaleOverTime(new Vector2(0.5f, 0.5f), 3.0f, "Bik");
		// Not awaited: FadeOut(2) starts 4 seconds in, overlapping the last second of the move,
		// and the screen is fully dark at 6 seconds; the coroutine ends at 8.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(AO.player.transform, new Vector3(2944, -1, 145), 5.0f));
		yield return new WaitForSeconds(4.0f);
		AO.Instance.FadeOut(2.0f);
		yield return new WaitForSeconds(4.0f);
	}

	/// <summary>
	/// Same steps as FlyToHillArea, but with the WindmillArea state, a scale from 0.1 to 0.6, the
	/// target (1669, -1, 74) and no music change.
	/// </summary>
	IEnumerator FlyToMillArea () {
		ParticleSystem boots = AO.player.transform.Find("GravBootsGlow").particleSystem;
		boots.Stop();
		AO.Instance.Face("Bik", AO.FacingDir.Right);
		yield return null;
		AO.DisableCharacterWalkingAni("Bik");
		AO.player.GetComponent<Baseline>().enabled = false;
		yield return null;
		AO.player.transform.position = new Vector3(0, -1);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("WindmillArea"));
		AO.Instance.ChangeSpriteScaleOverTime(new Vector2(0.1f, 0.1f), 0, "Bik");
		AO.WarpMoveGlobal("Bik", new Vector3(1045, -1, 54));
		yield return null;
		AO.Instance.FadeIn(1.0f);
		yield return new WaitForSeconds(2.0f);
		boots.Play ();
		AO.PlayAudioClip("Sounds/Baste/BikTakeOff", 0.2f);
		AO.Instance.ChangeSpriteScaleOverTime(new Vector2(0.6f, 0.6f), 3.0f, "Bik");
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(AO.player.transform, new Vector3(1669, -1, 74), 5.0f));
		yield return new WaitForSeconds(4.0f);
		AO.Instance.FadeOut(2.0f);
		yield return new WaitForSeconds(4.0f);
	}

	IEnumerator loadnewstate (){
		yield return StartCoroutine(FlyToHillArea());
		yield return StartCoroutine(FlyToMillArea());
		// Restores what both flight coroutines changed: scale back to 1 at once, walking animation
		// on, and Baseline enabled again.
		AO.Instance.ChangeSpriteScaleOverTime(new Vector2(1f, 1f), 0, "Bik");
		AO.EnableCharacterWalkingAni("Bik");
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		AO.player.GetComponent<Baseline>().enabled = true;
		// SetState is not awaited here; the loop polls stateLoading every frame instead, and it is
		// skipped if loading has already finished.
		SceneStatesController.Instance.SetState("BikSecondArea");
		while (SceneStatesController.stateLoading) {
			yield return null;
		}
		// The player is warped to y 2000 above the landing point (-5353, 37), where the shadow
		// sprite waits; the 2-second move below brings the player down onto it.
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-5353, 2000));
		yield return null;
		AO.Instance.FadeIn(2.0f);
		AO.PlayAudioClipReverse("Sounds/Baste/GravBoots", 1f);
		AO.WarpMoveGlobal("Bik_shadow", new Vector3(-5353, 1, 37));
		AO.TurnOnSprite("Bik_shadow");
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-5353, 37), AO.player, 2.0f));
		AO.PlayAudioClip("Sounds/shortblip");
		AO.TurnOffSprite("Bik_shadow");
		// Mirrors the landing in tatflydown; the glow stops one second later, along with the mag
		// boots sound.
		AO.player.GetComponent<SpriteShadowCaster>().ResumeShadows();
		yield return new WaitForSeconds(1.0f);
		AO.PlayAudioClip("Sounds/Briberio/MagBootsOn");
		AO.player.transform.Find("GravBootsGlow").particleSystem.Stop();
	}

	IEnumerator umarianbeamin (){
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("LookingOverLedge"));
		// UFO_Alien2 is hidden before the fade-in, so it first appears through FadeInSprite once
		// the beam particles start.
		AO.TurnOffSprite("UFO_Alien2");		
		AO.Instance.FadeIn(2.0f);
		AO.Instance.ChangeBackgroundMusic("Music/BikBaste", 1.0f, false);
		AO.Instance.FadeInBackgroundMusic(3, 1.0f);
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("UmarianBeamInParts").particleSystem.Play();
		SpriteTranslator alien = GameObject.Find("UFO_Alien2").GetComponent<SpriteTranslator>();
		alien.FadeInSprite(1, 3.5f);
		AO.PlayAudioClip("Sounds/Baste/UmarianBeamIn2");
		// The 4.5-second wait covers the 3.5-second sprite fade plus one second.
		yield return new WaitForSeconds(4.5f);
		AO.Instance.Face("UFO_Alien2", AO.FacingDir.Left);
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("LookOverLedgeFirstTime"));
		AO.Instance.FadeOut(2.0f);
		yield return new WaitForSeconds(2.1f);
		// From here the steps match StepBack.stepbak, plus turning on UmarianLittle; positions
		// changed in one should be changed in the other.
		GameObject.Find("StepBack").GetComponent<TextButtonBase>().Hide();
		yield return StartCoroutine(SceneStatesController.Instance.SetStateYield("BikSecondArea"));
		AO.TurnOnSprite("UmarianLittle");
		// The camera target change is not awaited.
		StartCoroutine(AO.Instance.ChangeCamFollowTarget(AO.player.transform, 0));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-5538, 197));
		yield return null;
		AO.Instance.Face("Bik", AO.FacingDir.Top);
		AO.Instance.FadeIn(2.0f);
		yield return new WaitForSeconds(2.0f);
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-5538, 155)));
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
}
