/*
 * Shows the ship being captured and docked by a UFO, then loads the UFO interior. The success
 * coroutine first lays out the UFO, planet, ship and camera. A frame later it removes the asteroid
 * field and the engine effect and stops the star particles. It then shrinks the ship toward the
 * UFO over 10 seconds. After a fade, it moves the UFO in a second shot and plays a camera shake
 * and a docking sound. SequenceEnd fades the picture and the music over 3 seconds before AfterExit
 * loads the new level.
 */
using UnityEngine;
using System.Collections;

public class SuccessfulProbeHack : DefaultEventSequence
{
	IEnumerator success()
	{		
		Transform briberio = GameObject.Find("BriberioExterior").transform;
		Transform extCam = GameObject.Find("ExteriorShipCamera").transform;

		Transform latInt = briberio.Find("BriberioCutScenes");
		
		Transform pelusiac = GameObject.Find("PelusiacPlanet").transform;
		Transform UFO = GameObject.Find("UFO1").transform;
		UFO.position = new Vector3(15772f, -13267f, 2345f);
		UFO.localEulerAngles = new Vector3(90,0,0);
		UFO.localScale = new Vector3(6f, 6f, 6f);
		// The UFO's sphere renderer is switched on here, so it can be seen in this shot.
		UFO.Find("Sphere01").renderer.enabled = true;

		// An x angle of 270 turns the ship upside down compared with the 90-degree angle used on
		// the other sprites.
		briberio.localEulerAngles = new Vector3(90+180, 180, 0);
		
		pelusiac.transform.position = new Vector3(17223f, -13841f, 1544f);
		pelusiac.localEulerAngles = new Vector3(90,0,0);
		(pelusiac.GetComponent<SpriteTranslator>()).enabled = true;
		
		extCam.position = new Vector3(14000,0,0);
		extCam.localEulerAngles = new Vector3(90,10,0);
		
		// The layout above is applied for one frame before the objects are destroyed and the final
		// positions are set.
		yield return null;
		Destroy(GameObject.Find("AsteroidField"));
		Destroy(latInt.Find("Spaceship2/Engines").gameObject);
		
		extCam.position = new Vector3(15852f, -12426f, 2369f);
		briberio.position = new Vector3(15649f, -12091f, 2279f);
		// Stops any running iTween on the ship and camera, so an earlier tween cannot pull them
		// away from the positions just set.
		iTween.Stop(briberio.gameObject);
		iTween.Stop(extCam.gameObject);
		BriberioFunctions.EnableExteriorShipCam();
		ParticleSystem stars = GameObject.Find("BriberioExterior/BriberioCutScenes/MovingStars").particleSystem;
		
		stars.enableEmission = false;
		stars.Stop();

		
		yield return null;
		AO.Instance.FadeIn(2);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(briberio, new Vector3(15749f, -13069f, 2279f), 10));
		
		// The scale-down runs alongside the 10-second move, so the ship shrinks to 0.05 as it
		// sinks toward the UFO.
		iTween.ScaleTo(briberio.gameObject, new Vector3(.05f, .05f, .05f), 10f);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(extCam, new Vector3(15852f, -12426f, 2267f), 10));
		
		
		// The fade-out starts at 7 seconds and ends at 9.1 seconds, just before the 10-second
		// shrink and move would finish.
		yield return new WaitForSeconds(7);
		AO.Instance.FadeOut(2);
		yield return new WaitForSeconds(2.1f);
		BriberioFunctions.DisableExteriorShipCam();
		yield return null;
		
		// The same UFO object is reused for the next shot at scale 100, in a different part of the
		// scene.
		UFO.localScale = new Vector3(100f, 100f, 100f);
		UFO.position = new Vector3(-5087, -1641, 779);
		
		AO.Instance.FadeIn(2);
		yield return new WaitForSeconds(2);
		
		// This move is awaited, so the shake and the docking sound start only when the UFO reaches
		// its end point.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO, new Vector3(-1818, -1641, 779), 4));
		StartCoroutine(ImageEffectsRenvevik.Instance.CameraShake(1));
		SoundEffects.PlayAudioClip("Sounds/Briberio/DockingSuccess", .5f);
		yield return new WaitForSeconds(2);
	}
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		// Picture and music fade over 3 seconds, and the 5-second wait leaves 2 seconds of black
		// before the level loads.
		AO.Instance.FadeOut(3);
		BackgroundMusic.Instance.FadeOutBackgroundMusic(3);
		yield return new WaitForSeconds(5);
	}
	
	public override void AfterExit()   
    {
		AO.LoadNewLevel("UFOInternal");
    }
}
