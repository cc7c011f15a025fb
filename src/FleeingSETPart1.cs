/*
 * Drives a multi-shot space cutscene as a DefaultEventSequence. SequencePreload finds and caches
 * the scene objects every later step uses, sets up the star field, enables the fighter and
 * battleship sprites and starts SETBig moving. The private coroutines each stage one shot: they
 * fade out, teleport cached transforms, toggle the exterior ship camera, then animate with
 * AO.Instance.MoveObjectOverTimeLerp and iTween rotations paced by WaitForSeconds. They share the
 * cached fields and the explosionsRunning flag, which waitTillOrbit raises and SETAttackUFO or
 * SequenceEnd lowers. SequencePreload must run before any of them, since every field stays null
 * until it does. AfterExit runs end, which changes the Briberio state and autosaves once scene
 * state loading is finished.
 */
using UnityEngine;
using System.Collections;

public class FleeingSETPart1 : DefaultEventSequence
{
	#region Local Variables
	
	/// <summary>
	/// Two extra fighters placed near the exterior camera. Only their positions and rotations are
	/// scripted; their SpriteTranslator is fetched on demand.
	/// </summary>
	private Transform fighter1Behind;
	private Transform fighter2Behind;
	
	/// <summary>
	/// SETBig's transform. waitTillOrbit polls its z position to decide when the orbit shot may
	/// start.
	/// </summary>
	private Transform setBig;
	
	private Transform shipCam;
	
	/// <summary>
	/// lat is the BriberioExterior root. Scripted moves set its world position, while innerLat, its
	/// BriberioCutScenes child, mostly takes the local rotations.
	/// </summary>
	private Transform lat;
	private Transform innerLat;
	
	private Transform UFO;
	
	/// <summary>
	/// Cached SpriteTranslators. Enabling or disabling them is how the ships are shown or hidden
	/// between shots.
	/// </summary>
	private SpriteTranslator fighter1;
	private SpriteTranslator fighter2;
	private SpriteTranslator fighter3;
	private SpriteTranslator battleship;
	
	private GameObject latEngines;
	
	/// <summary>
	/// Weapon components of the three fighters. The battleship's is looked up on each call instead
	/// of cached.
	/// </summary>
	private GenericShipWeapons ship1Fire;
	private GenericShipWeapons ship2Fire;
	private GenericShipWeapons ship3Fire;
	
	/// <summary>
	/// Loop condition for randomexplosions. The loop checks it only after each 0.3 to 0.7 second
	/// wait, so one more explosion can fire after it is cleared.
	/// </summary>
	private bool explosionsRunning = false;
	
	#endregion
	
	#region Sequence Methods
	
	public override void SequencePreload()
	{
		// moveSet looks up SETBig itself, so it can start before the fields below are filled.
		StartCoroutine(moveSet());
		
		// Points the recycling star field from (-438, 488) toward (752, -945) in x/z. JumpToBaste
		// later stops it and moves it to its scene position.
		GameObject stars = GameObject.Find("2DStarField");
		stars.transform.position = new Vector3(-438, -50, 488);
		SpriteRecycle starsMove = stars.GetComponent<SpriteRecycle>();
		starsMove.ResetX = -438f;
		starsMove.ResetZ = 488f;
		starsMove.MoveToX = 752f;
		starsMove.MoveToZ = -945f;
		starsMove.speed = 35;
		starsMove.StartMove();
		
		// The interior and its NPC are destroyed, not hidden, so nothing later in this sequence
		// can find them again.
		Destroy(GameObject.Find("HounsInterior"));
		Destroy(GameObject.Find("HounsNPC"));
		
		fighter1Behind = GameObject.Find("SETFighterBehind").transform;
		fighter2Behind = GameObject.Find("SETFighterBehind2").transform;
		
		setBig = GameObject.Find("SETBig").transform;
		
		shipCam = GameObject.Find("ExteriorShipCamera").transform;
		
		lat = GameObject.Find("BriberioExterior").transform;
		// innerLat must be resolved before latEngines, which is searched for beneath it.
		innerLat = lat.Find("BriberioCutScenes");
		

		fighter1 = GameObject.Find("SETFighter").GetComponent<SpriteTranslator>();
		fighter2 = GameObject.Find("SETFighter2").GetComponent<SpriteTranslator>();
		fighter3 = GameObject.Find("SETFighter3").GetComponent<SpriteTranslator>();
		battleship = GameObject.Find("SETBattleCruiser").GetComponent<SpriteTranslator>();
		
		UFO = GameObject.Find("UFO1").transform;
		
		latEngines = innerLat.Find("Spaceship2/Engines").gameObject;
		

		// These lookups need fighter1 to fighter3 already set, so they must stay after the
		// SETFighter finds.
		ship1Fire = fighter1.GetComponent<GenericShipWeapons>();
		ship2Fire = fighter2.GetComponent<GenericShipWeapons>();
		ship3Fire = fighter3.GetComponent<GenericShipWeapons>();
		
		fighter3.enabled = true;
		fighter2.enabled = true;
		fighter1.enabled = true;
		
		battleship.enabled = true;

		// go ahead and preloaded the bridge because it takes a bit to load
		GameObject saveLoader = Instantiate(Resources.Load("PreFabs/UFOInternal/Bridge") as GameObject) as GameObject;
		saveLoader.transform.position = new Vector3(-3330, 0, 1297);
		
		// Runs after all lookups and enables, at the end of preload.
		FastForward.Instance.Align();
				
	}
	
	/// <summary>
	/// Yields until ImageEffectsRenvevik's Glitch1 coroutine has finished.
	/// </summary>
	private IEnumerator shake()
	{
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1()); 
	} 
	
	/// <summary>
	/// Starts random firing on all three fighters and the battleship. StopRandomShipWeaponsFire
	/// undoes it from JumpToBaste and again from SequenceEnd.
	/// </summary>
	private void RandomShipWeaponsFire()
	{ 
		ship1Fire.StartRandomFiring();
		ship2Fire.StartRandomFiring();
		ship3Fire.StartRandomFiring();
		battleship.GetComponent<GenericShipWeapons>().StartRandomFiring();
	}
	
	private void StopRandomShipWeaponsFire()
	{
		ship1Fire.StopRandomFiring();
		ship2Fire.StopRandomFiring();
		ship3Fire.StopRandomFiring();
		battleship.GetComponent<GenericShipWeapons>().StopRandomFiring();
	}
	
	/// <summary>
	/// Flickers all lights, starts the first bridge gas leak and its sound, then starts
	/// BridgeGasLeak3 one frame later.
	/// </summary>
	private IEnumerator gassleak1()
	{
		RoomLightFlickerControl.Instance.AllLightingFlicker();
		GameObject.Find("BridgeGasLeak1").particleSystem.Play();
		AO.PlayAudioClip("Sounds/Briberio/GassLeak1", 0.3f);
	
		yield return null;
		GameObject.Find("BridgeGasLeak3").particleSystem.Play();
	}
	
	/// <summary>
	/// Opening orbit shot. It starts the ambient explosions and weapon fire, then blocks until
	/// SETBig's z reaches -1620 or lower before cutting to the exterior camera.
	/// </summary>
	private IEnumerator waitTillOrbit()
	{
		explosionsRunning = true;
		// Started by string name so that SequenceEnd's StopCoroutine("randomexplosions") can stop
		// it.
		StartCoroutine("randomexplosions");
		RandomShipWeaponsFire();
		
		while(setBig.position.z > -1620)
		{
			yield return null;
		}
		
		// The 2.5 second wait runs past the 2 second FadeOut, so the repositioning below is done
		// after the fade has had time to complete.
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.5f);
		
		BriberioFunctions.EnableExteriorShipCam();
		
		shipCam.position = new Vector3(34847, 0, 0);
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		
		// SETBig is switched to layer 16 and scaled to 100 for this exterior shot. Its sprite is
		// enabled here again after moveSet turned it off.
		setBig.gameObject.layer = 16; 
		setBig.transform.localEulerAngles = new Vector3(90, 0, 0);
		setBig.transform.position = new Vector3(57827, -47005, 0);
		setBig.GetComponent<SpriteTranslator>().scale = new Vector2(100, 100);
		setBig.GetComponent<SpriteTranslator>().enabled = true;
		
		// Places lat and fighter1 at the same start point, (55073, -41738, 0). Fighter1 then flies
		// in 3.5 s after lat on a lower track.
		lat.localEulerAngles = new Vector3(90, 0, 0);
		innerLat.localEulerAngles = new Vector3(351, 54, 4);
		lat.position = new Vector3(55073, -41738, 0);
		
		fighter1.scale = new Vector2(2, 2);
		fighter1.transform.position = new Vector3(55073, -41738, 0);
		fighter1.transform.localEulerAngles = new Vector3(90, 0, 0);
		
		fighter2.scale = new Vector2(2, 2);
		fighter2.transform.position = new Vector3(56073, -40738, 0);
		fighter2.transform.localEulerAngles = new Vector3(90, 0, 0);
		
		AO.Instance.FadeIn(2f);
			
		// The camera turns for 9.5 s while lat, fighter1 and fighter2 start their 5 s moves at 0,
		// 3.5 and 4.5 s. The 5 s wait after that lets all three arrive before the fade.
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 9.7f, "time", 9.5f, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(33736, -506, -603), 5));
		
		yield return new WaitForSeconds(3.5f);
		
		fighter1.enabled = true;
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(33736, -1024, -603), 5));
		
		yield return new WaitForSeconds(1f);
		
		fighter2.enabled = true;
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2.transform, new Vector3(34736, -1124, -703), 5));
		
		yield return new WaitForSeconds(5f);
		
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		// Second shot: SETBig's sprite is disabled, and the station, camera, ships and rear
		// fighters are placed for a pursuit seen from behind.
		setBig.GetComponent<SpriteTranslator>().enabled = false;
		SpriteTranslator station = GameObject.Find("SETStation").GetComponent<SpriteTranslator>();
		station.transform.position = new Vector3(29949, -15205, 3481);
		
		shipCam.transform.position = new Vector3(34689, 0, 0);
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		
		lat.position = new Vector3(34699, 1000, -180);
		innerLat.localEulerAngles = new Vector3(0, 180, 0);
		
		battleship.enabled = true;
		battleship.transform.localEulerAngles = new Vector3(90, 18, 0);
		battleship.transform.position = new Vector3(53131, -36024, 22365);
		
		fighter1.transform.position = new Vector3(53399, -26766, 5576);
		fighter2.transform.position = new Vector3(54388, -26843, 5476);
		
		fighter1Behind.position = new Vector3(34769, 139, -49);
		fighter2Behind.position = new Vector3(34270, 139, 182);
		fighter1Behind.GetComponent<SpriteTranslator>().enabled = true;
		fighter2Behind.GetComponent<SpriteTranslator>().enabled = true;
		
		AO.Instance.FadeIn(2f);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(33209, -20766, 525), 15));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2.transform, new Vector3(34198, -20843, 425), 15));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(battleship.transform, new Vector3(42884, -36024, 5764), 15));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(34403, -8888, -53), 8));

		// The 6 s wait falls inside the 15 s fighter and battleship moves and the 8 s lat move, so
		// later steps begin while those are still in motion.
		yield return new WaitForSeconds(6);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1Behind, new Vector3(34769, -7970, -149), 4));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2Behind, new Vector3(34270, -7970, 72), 6));
		
		// With islocal set, the camera's local y goes to 345 over 10 s, which overlaps the
		// following 2, 1, 1 and 2.1 second waits.
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 345f, "time", 10f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		yield return new WaitForSeconds(2);
		
		iTween.RotateTo(innerLat.gameObject, iTween.Hash("islocal", true, "x", 5, "y", 128, "z", 323, "time", 6, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(13167, -41238, -53), 6));
		
		yield return new WaitForSeconds(1);
		
		iTween.RotateTo(fighter1Behind.gameObject, iTween.Hash("islocal", true, "y", 320, "time", 3, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1Behind, new Vector3(28270, -7970, -39), 6));
		
		yield return new WaitForSeconds(1);
		
		iTween.RotateTo(fighter2Behind.gameObject, iTween.Hash("islocal", true, "y", 320, "time", 3, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2Behind, new Vector3(28270, -7970, 162), 6));
		
		// The last fade starts 2.1 s after fighter2Behind begins its 6 s move, so its move is
		// still running when the camera is disabled.
		yield return new WaitForSeconds(2.1f);
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.DisableExteriorShipCam();
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(2f);
	}
	
	/// <summary>
	/// Plays one of six LatExp particle systems under lat, picked at random, at random 0.3 to 0.7
	/// second intervals while explosionsRunning stays true.
	/// </summary>
	private IEnumerator randomexplosions()
	{
		yield return null;
		// keeps explosions randomly going off as the sets fire.
		ParticleSystem exp1 = lat.Find("LatExp1").particleSystem;
		ParticleSystem exp2 = lat.Find("LatExp2").particleSystem;
		ParticleSystem exp3 = lat.Find("LatExp3").particleSystem;
		ParticleSystem exp4 = lat.Find("LatExp4").particleSystem;
		ParticleSystem exp5 = lat.Find("LatExp5").particleSystem;
		ParticleSystem exp6 = lat.Find("LatExp6").particleSystem;
		
		// The reroll loop below needs at least two entries, or it could never pick an index
		// different from prev.
		ParticleSystem[] latexplosions = { exp1, exp2, exp3, exp4, exp5, exp6 };
		// prev starts at 0, so LatExp1 is never the first to play.
		int prev = 0;
		
		while(explosionsRunning)
		{
			// The integer Random.Range excludes its upper bound, so i is 0 to 5 here.
			int i = Random.Range(0, latexplosions.Length);
			
			// Rerolls until the pick differs from the last one, so the same explosion never plays
			// twice in a row.
			while (i == prev)
			{
				i = Random.Range(0, latexplosions.Length);
			}
			prev = i;
			
			latexplosions[i].Play();
			yield return new WaitForSeconds(Random.Range(0.3f, 0.7f));
		}
	}
	
	/// <summary>
	/// Shot of the Briberio hit from the side. The battleship and both rear fighters are parked at
	/// x = -50000 so they are out of view.
	/// </summary>
	private IEnumerator BriberioHitSide()
	{ 			
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.EnableExteriorShipCam();
		
		battleship.transform.position = new Vector3(-50000, 0, 0);
		fighter1Behind.transform.position = new Vector3(-50000, 0, 0);
		fighter2Behind.transform.position = new Vector3(-50000, 0, 0);
		
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		lat.position = new Vector3(38120, -4299, -1750);
		innerLat.localEulerAngles = new Vector3(5, 128, 323);
		
		fighter2.transform.position = new Vector3(-40000, 0, 0);
		fighter1.transform.position = new Vector3(38336, -3776, 495);
		fighter1.transform.localEulerAngles = new Vector3(90, 27f, 0);
		fighter2.transform.position = new Vector3(38336, -2797, 168);
		fighter2.transform.localEulerAngles = new Vector3(90, 23f, 0);

		// Fighter3's random firing is paused for this shot and restarted after fighter2 arrives.
		ship3Fire.StopRandomFiring();

		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 343, "islocal", true, "time", 12, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam, new Vector3(27670, 0, 0), 7));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(23040, -4325, 829), 6));
		
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(3);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(23042, -3776, 326), 6));
		
		yield return new WaitForSeconds(3.1f);
		
		// This is the only awaited move. Timeline after FadeIn: fighter1 starts at 3 s, fighter2
		// at 6.1 s, and it arrives at 10.1 s, before the camera's 12 s turn ends.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2.transform, new Vector3(25152, -2797, 168), 4));
		
		ship3Fire.StartRandomFiring();
		
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2.1f);
		
	} 
	
	/// <summary>
	/// No fade-out precedes this setup. It places every ship in one frame and starts all moves
	/// together, lasting 8 to 12 s, with a 13.3 s camera turn.
	/// </summary>
	private IEnumerator UFOComesIn()
	{
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		lat.position = new Vector3(27347, -97031, -5401);
		innerLat.localEulerAngles = new Vector3(-3, 125, 320);
		
		battleship.transform.position = new Vector3(49285, -91543, -4271);
		fighter3.transform.position = new Vector3(9088, -35656, -561);
		fighter3.transform.localEulerAngles = new Vector3(90, 320, 0);
		fighter1.transform.position = new Vector3(33047, -48194, -2000);
		fighter2.transform.position = new Vector3(35469, -50991, -603);
		fighter1Behind.position = new Vector3(28007, 22, 128);
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(battleship.transform, new Vector3(40293, -93543, -4271), 11));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(6697, -48194, -8401), 10));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2.transform, new Vector3(2226, -50991, -7811), 11));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter3.transform, new Vector3(37327, -88700, -4957), 12));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1Behind, new Vector3(28007, -36581, -128), 8));
		// fighter1Behind shrinks to zero scale over the same 8 s it spends moving down.
		StartCoroutine(fighter1Behind.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(Vector2.zero, 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(-23913, -97031, -5401), 11));
		
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("time", 13.3, "islocal", true, "easetype", iTween.EaseType.linear, "y", 346));
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(4f);
		
		// At 4 s the UFO sphere is made visible, placed above, and sent down with the jump sound.
		UFO.Find("Sphere01").renderer.enabled = true; 
		
		UFO.position = new Vector3(22653, 5513, 1639);
		
		AO.PlayAudioClip("Sounds/BriberioJumpSound");
		
		// The first 1 s drop is awaited. The continuation to y = -80000 over 6 s is not, and it
		// keeps going under the following 4 s wait and the fade-out.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO, new Vector3(22653, -33363, 1639), 1));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO, new Vector3(22653, -80000, 1639), 6));
		
		
		yield return new WaitForSeconds(4f);
		
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2.3f);
		
		BriberioFunctions.DisableExteriorShipCam();
		
		// AlienBridge2 is turned to face right, and one frame passes before the two push
		// animations start.
		AO.Instance.Face("AlienBridge2", AO.FacingDir.Right);

		yield return null;
		
		AO.Instance.PlaySpriteAnimation("AlienBridge2", "UFO_Alien_SidePush");
		AO.Instance.PlaySpriteAnimation("AlienBridge3", "UFO_Alien_FrontPush");
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(2f);
	}
	
	/// <summary>
	/// Cuts to the UFO bridge. It snaps the main camera to (-3323, 1300) with a zero-length move
	/// and switches on every blinking console.
	/// </summary>
	private IEnumerator UFOBridge()
	{
		AO.Instance.FadeOut(2f);

		yield return new WaitForSeconds(2f);
		
		// Camera follow is off from here until SETAttackUFO turns it back on.
		AO.Instance.DisableCameraFollow();

		yield return StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(new Vector2(-3323, 1300), 0)); 
		
		// FindGameObjectsWithTag returns only active objects. Each one found must carry
		// BlinkingConsoles, or GetComponent returns null and the enable throws.
		GameObject[] lights = GameObject.FindGameObjectsWithTag("blinkingLight");
		foreach(GameObject lt in lights)
		{
			lt.GetComponent<BlinkingConsoles>().enabled = true;
		}
		lights = null;
		
		AO.Instance.FadeIn(2f);

		yield return new WaitForSeconds(2.5f);
	}

	/// <summary>
	/// Inverse of the loop in UFOBridge. It is run from SETAttackUFO as soon as the exterior camera
	/// takes over.
	/// </summary>
	private IEnumerator DisableBlinkingLights()
	{
        GameObject[] lights = GameObject.FindGameObjectsWithTag("blinkingLight");
        foreach (GameObject lt in lights)
        {
            lt.GetComponent<BlinkingConsoles>().enabled = false;
        }
		
		lights = null;
		
		yield return null;
	}
	
	/// <summary>
	/// Final battle shot. After the fade-in, the UFO fires at 1.5, 3.5 and 5.5 s and the battleship
	/// at 2.0, 4.0 and 6.0 s, followed by an immediate fade-out.
	/// </summary>
	private IEnumerator SETAttackUFO()
	{
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		
		AO.Instance.FadeOut(2f);
		// The music fade is given the same 2 s as the screen fade, and the music is stopped after
		// the 2.1 s wait.
		BackgroundMusic.Instance.FadeOutBackgroundMusic(2f);
		
		yield return new WaitForSeconds(2.1f);
		BackgroundMusic.Instance.StopBackgroundMusic();
		
		StartCoroutine(DisableBlinkingLights());
		BriberioFunctions.EnableExteriorShipCam();
		
		// Both ships start their own RandomExplosions. The lat explosions are ended just below,
		// and lat itself is parked at x = -40000.
		battleship.GetComponent<RandomExplosions>().StartRandomExplosions();
		UFO.GetComponent<RandomExplosions>().StartRandomExplosions();
		
		explosionsRunning = false; // explosions that happen in opening part of cutscene
		
		//fighters positions
		fighter2.transform.position = new Vector3(39961, -51017, 5864);
		
		fighter1.transform.localEulerAngles = new Vector3(90, 66f, 0);
		fighter1.transform.position = new Vector3(44071, -48220, -12606);
		
		lat.transform.position = new Vector3(-40000, 0, 0);
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("time", 12, "islocal", true, "easetype", iTween.EaseType.linear, "y", 346));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(28682, -48220, -4751), 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter2.transform, new Vector3(25795, -51017, -6581), 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter3.transform, new Vector3(25061, -91971, -432), 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO, new Vector3(15502, -94280, 1260), 8));
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(battleship.transform, new Vector3(35910, -65729, -4142), 8));
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(1.5f);
		
		//UFO fires at Battleship
		StartCoroutine(UFOFire(new Vector3(35653, -63000, -4203), new Vector3(39335, -63000, -4640)));
		
		yield return new WaitForSeconds(0.5f);
		
		//Battleship fire
		StartCoroutine(BattleShipMainFire(new Vector3(23885, -83000, -1031), new Vector3(23367, -83000, -2238)));
		
		yield return new WaitForSeconds(1.5f);
		
		//UFO fires at Battleship
		StartCoroutine(UFOFire(new Vector3(35653, -63000, -4203), new Vector3(39335, -63000, -4640)));
		
		yield return new WaitForSeconds(0.5f);
		
		//Battleship fire
		StartCoroutine(BattleShipMainFire(new Vector3(23885, -83000, -1031), new Vector3(23367, -83000, -2238)));
		
		yield return new WaitForSeconds(1.5f);
		
		//UFO fires at Battleship
		StartCoroutine(UFOFire(new Vector3(35653, -63000, -4203), new Vector3(39335, -63000, -4640)));
		
		yield return new WaitForSeconds(0.5f);
		
		//Battleship fire
		StartCoroutine(BattleShipMainFire(new Vector3(23885, -83000, -1031), new Vector3(23367, -83000, -2238)));
		
		// The last battleship volley started at 6.0 s explodes its second shot at 7.5 s, inside
		// the 2.1 s fade-out wait. The 8 s moves end at 8.0 s, before the exterior camera is
		// disabled at 8.1 s.
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.DisableExteriorShipCam();
		AO.Instance.EnableCameraFollow();
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(2.1f);
		
	}
	
	/// <summary>
	/// Fires two UFO beams by sliding the emitter transforms to their targets. It spawns
	/// LargeShipExp at target1 after 1 s and at target2 after 1.5 s.
	/// </summary>
	private IEnumerator UFOFire(Vector3 target1, Vector3 target2)
	{
		Transform gun1 = UFO.Find("UmarianFire1");
		Transform gun2 = UFO.Find("UmarianFire2");
		
		// World positions are saved so the guns can be put back after they have been moved out to
		// their targets.
		Vector3 gun1Pos = gun1.position;
		Vector3 gun2Pos = gun2.position;
		
		gun1.particleSystem.Play();
		// The moves take 1 s and 1.5 s, the same as the waits before each explosion, so each beam
		// stops and explodes as it arrives.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun1, target1, 1));
		
		gun2.particleSystem.Play();
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun2, target2, 1.5f));
		
		yield return new WaitForSeconds(1);
		
		gun1.particleSystem.Stop();
		GameObject exp1 = Instantiate(Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject) as GameObject;
		exp1.transform.position = target1;
		
		yield return new WaitForSeconds(0.5f);
		
		gun2.particleSystem.Stop();
		GameObject exp2 = Instantiate(Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject) as GameObject;
		exp2.transform.position = target2;
		
		// The restore comes only after the second explosion, by which time both 1 s and 1.5 s
		// moves have had their full time.
		gun1.position = gun1Pos;
		gun2.position = gun2Pos;
		
		yield return null;
	}
	
	/// <summary>
	/// Same firing pattern as UFOFire, using the battleship's BigGun1 and BigGun2 children as
	/// emitters.
	/// </summary>
	private IEnumerator BattleShipMainFire(Vector3 target1, Vector3 target2)
	{
		Transform gun1 = battleship.transform.Find("BigGun1");
		Transform gun2 = battleship.transform.Find("BigGun2");
		
		Vector3 gun1Pos = gun1.position;
		Vector3 gun2Pos = gun2.position;
		
		gun1.particleSystem.Play();
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun1, target1, 1));
		
		gun2.particleSystem.Play();
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun2, target2, 1.5f));
		
		yield return new WaitForSeconds(1);
		
		gun1.particleSystem.Stop();
		GameObject exp1 = Instantiate(Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject) as GameObject;
		exp1.transform.position = target1;
		
		yield return new WaitForSeconds(0.5f);
		
		gun2.particleSystem.Stop();
		GameObject exp2 = Instantiate(Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject) as GameObject;
		exp2.transform.position = target2;
		
		gun1.position = gun1Pos;
		gun2.position = gun2Pos;
		
		yield return null;
	}
	
	/// <summary>
	/// Jump to Baste. The screen and global music fade over 3 s, with a 5 s wait. Then every ship
	/// sprite is hidden and weapon fire is stopped before the exterior camera returns.
	/// </summary>
	private IEnumerator JumpToBaste()
	{
		AO.Instance.FadeOut(3f);
		BackgroundMusic.FadeOutGlobalMusic(3f);
		
		yield return new WaitForSeconds(5f);
		
		lat.position = new Vector3(5015, -67, 1615);
		
		UFO.Find("Sphere01").renderer.enabled = false;
		fighter1.enabled = false;
		fighter2.enabled = false;
		fighter3.enabled = false;
		fighter1Behind.GetComponent<SpriteTranslator>().enabled = false;
		fighter2Behind.GetComponent<SpriteTranslator>().enabled = false;
		battleship.enabled = false;
		
		// Weapons are stopped here after the sprites are hidden. SequenceEnd calls the same stop
		// again on exit.
		StopRandomShipWeaponsFire();
		
		yield return new WaitForSeconds(1f);
		
		BriberioFunctions.EnableExteriorShipCam();
		
		innerLat.localEulerAngles = Vector3.zero;
		
		AO.Instance.FadeIn(2f);
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BriberioPositiveJump", false);
		
		// The jump and approach are driven by animation clips on BriberioExterior and shipCam, not
		// by scripted moves.
		GameObject.Find("BriberioExterior").animation.Play("BriberioJumpMovement");
		shipCam.animation.Play("BriberioJumpCamera");
		
		yield return new WaitForSeconds(14f);
		
		AO.Instance.FadeOut(3f);
		yield return new WaitForSeconds(3.1f);
		
		// After the 14 s jump and a 3.1 s fade, fighter1 and fighter3 are shown again at Baste.
		// Fighter1 is also horizontally flipped.
		fighter3.enabled = true;
		fighter3.transform.position = new Vector3(1926, -1800, 1922);
		fighter3.transform.localEulerAngles = new Vector3(90, 347, 0);
		fighter1.enabled = true;
		fighter1.transform.position = new Vector3(1365, -1424, 2431);
		fighter1.HFlip();
		fighter1.transform.localEulerAngles = new Vector3(90, 347, 0);
		
		AO.Instance.FadeIn(2f);
		AO.PlayAudioClipReverse("Sounds/BriberioJumpSound",0.4f);
		
		GameObject.Find("BasteBig").GetComponent<SpriteTranslator>().enabled = true;
		GameObject.Find("BriberioExterior").animation.Play("BriberioBasteApproach");
		shipCam.animation.Play("BriberioBasteApproachCamera");
		
		yield return new WaitForSeconds(9f);

		BackgroundMusic.Instance.FadeOutBackgroundMusic(3f);
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(4.0f);
		BriberioFunctions.DisableExteriorShipCam();

		
		// The star field is stopped and moved to its position for the normal scene view before the
		// fade-in.
		GameObject stars = GameObject.Find("2DStarField");
		SpriteRecycle starsMove = stars.GetComponent<SpriteRecycle>();
		starsMove.StopMove();
		starsMove.transform.position = new Vector3(303, -1150, -81);
		
		
		Transform baste = GameObject.Find("BasteBig").transform;
		// BasteBig goes back to layer 10 and a scale of 2 for the normal scene view;
		// SETFighterDisableBriberio sets the same values when it is done.
		baste.gameObject.layer = 10; 
		baste.position = new Vector3(548, -60, -527);
		baste.GetComponent<SpriteTranslator>().scale = new Vector2(2, 2);
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/BikSpookySearching");
	}
	
	/// <summary>
	/// Shot of the fighters meeting the Briberio at Baste. BasteBig moves to layer 16 and scale 9
	/// for the exterior camera, and is restored afterwards.
	/// </summary>
	private IEnumerator SETFighterDisableBriberio()
	{
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.EnableExteriorShipCam();
		
		shipCam.localEulerAngles = new Vector3(90, 0, 0);
		// Stops the clip JumpToBaste started on lat, so it cannot keep writing lat's transform
		// over the values set below.
		lat.animation.Stop();

		yield return null;
		
		Transform baste = GameObject.Find("BasteBig").transform;
		baste.gameObject.layer = 16; 
		
		baste.localEulerAngles = new Vector3(90, 0, 0);
		baste.position = new Vector3(7155, -11701, 1657);
		baste.GetComponent<SpriteTranslator>().scale = new Vector2(9, 9);

		fighter3.enabled = true;
		fighter3.transform.position = new Vector3(4564, -1828, 1990);
		fighter3.transform.localEulerAngles = new Vector3(90, 347, 0);
		fighter1.enabled = true;
		fighter1.transform.position = new Vector3(5080, -2010, 2421);
		fighter1.transform.localEulerAngles = new Vector3(90, 347, 0);
		
		lat.position = new Vector3(7156, -2657, 1615);
		lat.localEulerAngles = Vector3.zero;
		innerLat.localEulerAngles = new Vector3(17, 87, 76);
		
		// The Briberio's engine object is switched off for this shot and is not turned back on
		// here.
		latEngines.SetActive(false);
		
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 355, "islocal", true, "time", 8, "easetype", iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform, new Vector3(5081, -2010, 2365), 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter3.transform, new Vector3(4714, -1828, 1990), 8));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(lat, new Vector3(4235, -1121, 1114), 8));
		iTween.RotateTo(innerLat.gameObject, iTween.Hash("y", 18, "islocal", true, "time", 8, "easetype", iTween.EaseType.linear));
		
		
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(6f);
		
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.DisableExteriorShipCam();
		

		baste.gameObject.layer = 10; 
		baste.position = new Vector3(548, -60, -527);
		baste.GetComponent<SpriteTranslator>().scale = new Vector2(2, 2);
		
	}

	#endregion

	/// <summary>
	/// Moves SETBig to (1030, -1755) over 23 s, waits for the move to finish, then calls
	/// AO.TurnOffSprite on SETBig.
	/// </summary>
	private IEnumerator moveSet()
	{
		GameObject SETBig = GameObject.Find("SETBig");
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(SETBig.transform, new Vector2(1030, -1755), 23));


		AO.TurnOffSprite("SETBig");

	}


	/// <summary>
	/// Clears the flag and stops randomexplosions by name. This covers an exit before SETAttackUFO
	/// ran, and stopping the coroutine outright means no further explosion can fire.
	/// </summary>
	public override IEnumerator SequenceEnd(){
		explosionsRunning = false; // turns it off in case it hasn't been turned off yet.
		StopCoroutine("randomexplosions");
		StopRandomShipWeaponsFire();
		yield return null;
	}
	
	/// <summary>
	/// Turns on the mouse wait icon, hides FastForward, then starts end to finish the state change
	/// and save.
	/// </summary>
	public override void AfterExit(){
		AO.MouseWaitIcon(true);
		FastForward.Instance.Hide();

		StartCoroutine(end());
	}
	
	private IEnumerator end(){
		// Saving stays off while the Briberio state changes and the scene state loads, so no save
		// can catch a half-applied state.
		SaveSystemV1.Instance.SetAllowSaving(false);
		GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.OrbitBasteEnd);

		// Polls once per frame until SceneStatesController reports that state loading has
		// finished.
		while(SceneStatesController.stateLoading){
			yield return null;
		}

		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(3f);
		// Saving is switched back on 3 s after the fade-in starts, right before the AlmostThere
		// autosave.
		SaveSystemV1.Instance.SetAllowSaving(true);
		SaveSystemV1.Instance.AutoSaveNoYield("AlmostThere");
	}
	
}
