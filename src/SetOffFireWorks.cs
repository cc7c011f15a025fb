/*
 * Runs the fireworks show: the rocket shakes, climbs away with the camera following, then bursts
 * in timed patterns from the four prefab fields. A distant light, fog and a music change follow,
 * leading into the raccoon and dog running off. The burst coroutines are started by name, and each
 * burst clones a prefab at an offset from the "FireWorks" object's current position.
 */
using UnityEngine;
using System.Collections;

public class SetOffFireWorks : DefaultEventSequence 
{

	
	/// <summary>
	/// Prefabs set on the component; PlayFireWork clones one per burst, using the rotation stored
	/// on the prefab.
	/// </summary>
	public GameObject fireworksRed;
	public GameObject fireworksBlue;
	public GameObject fireworksGreen;
	public GameObject fireworksYellow;
	
	
		
	private IEnumerator fadeOutMusic()
	{
		
		AO.Instance.FadeOutBackgroundMusic(3f);
		
		yield return null;
		
	}
	
	private IEnumerator LaunchFireWorks()
	{
		
		// Looked up at the start so the same particle system can be started and stopped later in
		// the timeline.
		ParticleSystem starsMoving = GameObject.Find("FlyingStars").particleSystem;
		
		AO.MouseWaitIcon(true);
		
		Inventory.Instance.loseinv("FireWorks");
	
		GameObject fireworks = GameObject.Find("FireWorks");
		fireworks.GetComponent<SpriteAnimationTranslator>().PlayAnim("FireWorksAnimation");
		
		AO.PlayAudioClip("Sounds/enginefire2", .5f);
		
		iTween.ShakePosition(fireworks, new Vector3(3f,0f,0f),3f);

		// Slightly longer than the 3-second shake, so the climb starts after the shake has ended.
		yield return new WaitForSeconds(3.1f);
		
		
		
		AO.Instance.StopBackgroundMusic();
		AO.Instance.StopBackgroundMusicTwo();
		
		
		Vector3 fireworksDest = new Vector3(722.8f,7.8f,1265f);
		
		// Moves the parent, carrying the rocket with it, over 16 seconds starting 3.1 seconds into
		// the sequence.
		iTween.MoveTo(fireworks.transform.parent.gameObject, iTween.Hash("time", 16, "easetype", iTween.EaseType.easeInSine, "position", fireworksDest));
		
		
		// Saved so the camera can return here after the show.
		Vector3 oldCamPos = Camera.main.transform.position;
		
		// Camera follow is switched off before the camera is tweened toward the rocket.
		AO.Instance.DisableCameraFollow();
		
		
	
		// The rocket tween began at 3.1 s and lasts 16 s; the camera tween starts at 7.1 s and
		// lasts 12 s, so both arrive at 19.1 s.
		yield return new WaitForSeconds(4f);
		
		AudioSource fireWorkTheme = GameObject.Find("BackgroundMusicEXTRA").audio;
		// The as cast gives null if the loaded asset is not an AudioClip.
		fireWorkTheme.clip = Resources.Load("Music/FireWorksTestTheme") as AudioClip;
		fireWorkTheme.Play();
		
		
		// Only x and z follow the rocket; the camera keeps its current height.
		Vector3 newCamPos = new Vector3(fireworksDest.x, Camera.main.transform.position.y,fireworksDest.z);
		
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("time", 12, "easetype", iTween.EaseType.easeInSine, "position", newCamPos));
			
		yield return new WaitForSeconds(5f);
		
		
		// Stars start 12.1 s in, and the rocket animation stops 15 seconds later, at 27.1 s.
		starsMoving.Play();
		
		
		yield return new WaitForSeconds(15f);
		
		fireworks.GetComponent<SpriteAnimationTranslator>().StopAnimation();
		fireworks.GetComponent<SpriteTranslator>().enabled = false;
		
		// Each PlayFireWorks run fires 16 bursts across 6.2 seconds of waits.
		yield return StartCoroutine("PlayFireWorks");
		yield return StartCoroutine("PlayFireWorks");
		// Not awaited, so this 14-burst pattern overlaps the third PlayFireWorks; its 5.7 seconds
		// of waits end before that run's 6.2, so both finish before the pause below.
		StartCoroutine("PlayFireWorks2");
		yield return StartCoroutine("PlayFireWorks");
		
		yield return new WaitForSeconds(5f);
		
		starsMoving.Stop();
		
		yield return new WaitForSeconds(4f);
		
		GameObject ufoblink = GameObject.Find("UFOBlinkInDistance");
		
		ufoblink.particleSystem.Play();
		
		// Awaited, so the second distant light starts only after the first has moved for 2
		// seconds.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(ufoblink.transform, new Vector2(517f,1211f),2f));
		
		GameObject.Find("UFOBlinkInDistance2").particleSystem.Play();
		
		// iTween fades the theme's volume to 0 at pitch 1 over 10 seconds while the timeline
		// continues.
		iTween.AudioTo(fireWorkTheme.gameObject, 0, 1f, 10f);
		
		yield return new WaitForSeconds(2f);
		
		// Returns the camera over 8 seconds to the position saved before the climb.
		iTween.MoveTo(Camera.main.gameObject, iTween.Hash("time", 8, "easetype", 
		                                                     iTween.EaseType.easeOutQuad, "position", oldCamPos));
		
		GameObject.Find("Fog").particleSystem.Play();
		
		Objectstates.Instance.FogStarted = true;
		
		yield return new WaitForSeconds(6f);
		
		fireWorkTheme.clip = null;
		
		yield return new WaitForSeconds(2f);
		
		AO.Instance.ChangeBackgroundMusic("Music/ForestWind");
		AO.Instance.PlayBackgroundMusicOne();
		AO.Instance.FadeInBackgroundMusic(4f);
		
		// The raccoon is warped to its start point, shown and faded in before it walks.
		AO.WarpMoveGlobalAICharacter("Raccoon", new Vector3(698.89f, 2f, -235.17f));
		AO.TurnOnSprite("Raccoon");
		AO.Instance.FadeInSprite("Raccoon", 1f, 0f);
		
		AO.PlayAudioClip("Sounds/raccoonmulti");
		
		// Only the raccoon's first walk is awaited; its second walk and the dog's chase run
		// without waiting.
		yield return StartCoroutine(AO.CharacterAiMoveTo("Raccoon", new Vector3(789.18f,2f,-134.5f)));
		
		yield return null;
		
		StartCoroutine(AO.CharacterAiMoveTo("Raccoon", new Vector3(-324f,2f,-219.69f)));
		
		AO.PlayAudioClip("Sounds/dogbarkmany");
		
		yield return new WaitForSeconds(.25f);
		
		// Starts a quarter second after the bark sound.
		StartCoroutine(AO.CharacterAiMoveTo("Dog", new Vector3(-697f,2f,-151.9f)));
		GameObject.Find("Dog").GetComponent<Interactor>().overrideMoveToPoint = true;
		
		GameObject.Find("EnterForestPathMusic").GetComponent<TriggerBackgroundMusicCrossFade>().enable = false;
		
		AO.TurnOnTriggerCollider("TriggerDarkness");
		
		
	}
	
	/// <summary>
	/// Fires 16 bursts around the rocket's position with gaps of 0.2 to 1 second; subtracting
	/// (10,0,-25) puts the yellow burst at x-10, z+25.
	/// </summary>
	private IEnumerator PlayFireWorks()
	{
		GameObject fireworks = GameObject.Find("FireWorks");
		
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(1f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(10f,0f,10f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(20f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position + new Vector3(4f,0,45f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksYellow, fireworks.transform.position - new Vector3(10f,0,-25f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(10f,0f,10f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(20f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position + new Vector3(4f,0,45f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksYellow, fireworks.transform.position - new Vector3(10f,0,-25f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(30f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position + new Vector3(4f,0,45f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(10f,0f,10f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(20f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
	}
	
	/// <summary>
	/// Wider offsets and 14 bursts; two back-to-back 0.2-second waits leave a 0.4-second gap before
	/// the yellow burst.
	/// </summary>
	private IEnumerator PlayFireWorks2()
	{
		GameObject fireworks = GameObject.Find("FireWorks");
		
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(1f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(50f,0f,-50f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(20f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position + new Vector3(-54f,0,45f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksYellow, fireworks.transform.position - new Vector3(60f,0,-85f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(40f,0f,10f));
		yield return new WaitForSeconds(.2f);
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksYellow, fireworks.transform.position - new Vector3(-10f,0,-45f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(60f,0,415f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksGreen, fireworks.transform.position + new Vector3(4f,0,45f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksBlue, fireworks.transform.position + new Vector3(10f,0f,10f));
		yield return new WaitForSeconds(.2f);
		PlayFireWork(fireworksGreen, fireworks.transform.position - new Vector3(-50f,0,15f));
		yield return new WaitForSeconds(.5f);
		PlayFireWork(fireworksRed, fireworks.transform.position);
	}
	
	/// <summary>
	/// Clones the prefab at the given point with the prefab's own rotation and plays the explosion
	/// sound at 0.8 volume.
	/// </summary>
	private void PlayFireWork(GameObject preFab, Vector3 position)
	{
		 Instantiate(preFab,position,preFab.transform.rotation);
		
		AO.PlayAudioClip("Sounds/explosion1", .8f);
	}
		

	
	public override IEnumerator SequenceEnd ()
	{
		yield return null;
	}
	
	/// <summary>
	/// Empty override, so nothing runs here after exit.
	/// </summary>
	public override void AfterExit ()
	{

	}
	
	
}
