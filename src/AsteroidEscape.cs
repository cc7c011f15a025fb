/*
 * Plays the escape cutscene: the ship flees across a freshly spawned asteroid field while four
 * attack probes chase it, then it jumps away, and the scene changes to an alien bridge interior.
 * escape stages everything, drives the timeline and ends by running UFOBridge to completion.
 * escape and randomExp share the exploding flag: randomExp sets it and loops while it is true, and
 * escape clears it to stop the explosions. AfterExit sets the Briberio story state and then loads
 * the Briberio level. The asteroid spawning and the UFO and planet placement repeat the setup used
 * by AsteroidApproach.
 */
using UnityEngine;
using System.Collections;


    public class AsteroidEscape : DefaultEventSequence
    {
        Transform extCam,briberio,pelusiac,UFO;
        SpriteTranslator cloud;
        ParticleSystem drill1, drill2, probeThrust;
        SpriteTranslator probe, DrilledAsteroid;
        Transform MinedAsteroid;
        GameObject asteroid;
        Transform attkProbe1,attkProbe2,attkProbe3,attkProbe4;

        /// <summary>
        /// Timeline: the ship lerps left for 10 s and the probes for 17 s. At 10.1 s the jump sound
        /// plays and the ship moves to x 1078 in 1 s. At 13.1 s firing stops, FadeOut(3) is called
        /// and the explosions are told to end. At 16.1 s the bridge is spawned, and one frame later
        /// UFOBridge takes over.
        /// </summary>
        IEnumerator escape()
        {
            BriberioFunctions.EnableExteriorShipCam();
            briberio = GameObject.Find("BriberioExterior").transform;
            extCam = GameObject.Find("ExteriorShipCamera").transform;
            pelusiac = GameObject.Find("PelusiacPlanet").transform;
            UFO = GameObject.Find("UFO1").transform;
            asteroid = Resources.Load("PreFabs/Space Objects/SpaceObjects/Asteroid2d/asteroid2dNonInteractive") as GameObject;


            // Only attackProbe1 is found by path. The other three are looked up as its siblings
            // under the same parent.
            attkProbe1 = GameObject.Find("AttackProbes/attackProbe1").transform;
            attkProbe2 = attkProbe1.parent.Find("attackProbe2");
            attkProbe3 = attkProbe1.parent.Find("attackProbe3");
            attkProbe4 = attkProbe1.parent.Find("attackProbe4");
            cloud = GameObject.Find("AsteroidCloud").GetComponent<SpriteTranslator>();
            cloud.enabled = true;
            SpawnAsteroids(250, 7618f, 20643f, -8807f, -14313f, 3433f, -2232f);

            UFO.position = new Vector3(15772,-13267,2345);
            UFO.localEulerAngles = new Vector3(90,0,0);
            UFO.localScale = new Vector3(6,6,6);
            UFO.Find("Sphere01").renderer.enabled = true;


            // The ship is set directly to scale 0.4, the same scale AsteroidApproach tweens it
            // down to.
            briberio.position = new Vector3(16871,-5436,-21);
            
                briberio.localScale = new Vector3(0.4f,0.4f,0.4f);
            briberio.localEulerAngles = new Vector3(13,90,90);
            
            // All four probes share y -5456. They start between roughly 1850 and 2750 units to the
            // right of the ship's x of 16871.
            attkProbe1.position = new Vector3(18725,-5456,353);
            attkProbe2.position = new Vector3(18848,-5456,210);
            attkProbe3.position = new Vector3(18779,-5456,-7);
            attkProbe4.position = new Vector3(19621,-5456,-273);
            
            attkProbe1.GetComponent<GenericShipWeapons>().StartRandomFiring();
            attkProbe2.GetComponent<GenericShipWeapons>().StartRandomFiring();
            attkProbe3.GetComponent<GenericShipWeapons>().StartRandomFiring();
            attkProbe4.GetComponent<GenericShipWeapons>().StartRandomFiring();
            
            attkProbe1.GetComponent<SpriteTranslator>().enabled = true;
            attkProbe2.GetComponent<SpriteTranslator>().enabled = true;
            attkProbe3.GetComponent<SpriteTranslator>().enabled = true;
            attkProbe4.GetComponent<SpriteTranslator>().enabled = true;
            
            pelusiac.transform.position = new Vector3(17223,-13841,1544);
            pelusiac.localEulerAngles = new Vector3(90,0,0);
            pelusiac.GetComponent<SpriteTranslator>().enabled = true;

            extCam.position = new Vector3(14000,0,0);
            extCam.localEulerAngles = new Vector3(90, 10 ,0);      
            // randomExp runs up to its first yield inside this call, so exploding is already true
            // before escape can clear it.
            StartCoroutine(randomExp());
            AO.Instance.FadeIn(2);
            yield return null;
            iTween.RotateTo(extCam.gameObject, iTween.Hash("time", 17,
                "rotation", new Vector3(90,337,0) ,
                "islocal", true,
                "easetype", "linear"));
            // The ship covers about 2584 units in 10 s. Probes 1–3 each cover 6000 units and probe
            // 4 covers 6859, all in 17 s. The chase therefore keeps going after the jump.
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(briberio,
                new Vector3(14287,-5436,-21), 10));
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(attkProbe1,
                new Vector3(12725,-5456,353), 17));
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(attkProbe2,
                new Vector3(12848,-5456,210), 17));
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(attkProbe3,
                new Vector3(12779,-5456,-7), 17));
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(attkProbe4,
                new Vector3(12762,-5456,-273), 17));
            
            
            
            // 10.1 s falls just after the ship's 10 s lerp has finished, before the 1 s jump lerp
            // starts on the same transform.
            yield return new WaitForSeconds(10.1f);
            AO.PlayAudioClip("Sounds/BriberioJumpSound");        
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(briberio,
                 new Vector3(1078,-5436,-21), 1));
            
            yield return new WaitForSeconds(3);
            attkProbe1.GetComponent<GenericShipWeapons>().StopRandomFiring();
            attkProbe2.GetComponent<GenericShipWeapons>().StopRandomFiring();
            attkProbe3.GetComponent<GenericShipWeapons>().StopRandomFiring();
            attkProbe4.GetComponent<GenericShipWeapons>().StopRandomFiring();
            BackgroundMusic.Instance.FadeOutBackgroundMusic(2.5f);
            AO.Instance.FadeOut(3);
            
            // randomExp notices the flag only after its current wait ends, so one more explosion
            // can play up to 0.7 s later.
            exploding = false;
            yield return new WaitForSeconds(3);
			// The bridge is placed at (-3330,0,1297). UFOBridge moves the camera to (-3323,1300),
			// which is next to that spot.
			GameObject internalUFO = Instantiate(Resources.Load ("PreFabs/UFOInternal/Bridge") as GameObject) as GameObject;
            internalUFO.transform.position = new Vector3(-3330,0,1297);
            
            yield return null;
            
            BriberioFunctions.DisableExteriorShipCam();
            
			BackgroundMusic.Instance.StopBackgroundMusicTwo();
            yield return StartCoroutine(UFOBridge());
        }

        /// <summary>
        /// Sets three alien poses and two animations, then moves the main camera with a duration of
        /// 0 while camera follow is off. It enables every blinking light, starts the scan lines and
        /// swaps in the bridge music before calling FadeIn(2). It then holds for 3.5 s.
        /// </summary>
        IEnumerator UFOBridge()
		{
			
			AO.Instance.Face("AlienBridge1", AO.FacingDir.Top);
			AO.Instance.Face("AlienBridge2", AO.FacingDir.Right);
			AO.Instance.Face("AlienBridge3", AO.FacingDir.Bottom);
			AO.Instance.PlayCharacterAnim(GameObject.Find("AlienBridge2"),  "UFO_Alien_SidePush");
			AO.Instance.PlayCharacterAnim(GameObject.Find("AlienBridge3"),  "UFO_Alien_FrontPush");
				AO.Instance.DisableCameraFollow();
					yield return StartCoroutine(
						AO.Instance.MoveMainCameraToPosOverTime(new Vector2(-3323,1300),0));
					GameObject[] lights = GameObject.FindGameObjectsWithTag("blinkingLight");
					// Every object tagged blinkingLight must carry a BlinkingConsoles component,
					// because the result of GetComponent is used directly.
					foreach(var lt in lights){lt.GetComponent<BlinkingConsoles>().enabled = true;}	
					ScanLines.Instance.StartScan();
					BackgroundMusic.Instance.ChangeBackgroundMusic("Music/AlienBridgeSound",0,true);
					BackgroundMusic.Instance.FadeInBackgroundMusic(2);
					AO.Instance.FadeIn(2);
			yield return new WaitForSeconds(3.5f);
		}
        /// <summary>
        /// Set to true by randomExp and cleared by escape. It is the only way the explosion loop
        /// ends.
        /// </summary>
        bool exploding;
        /// <summary>
        /// Picks one of the four particle systems at random each pass. The integer
        /// Random.Range(0,4) gives an index from 0 to 3. Passes are spaced by a random 0.2 to 0.7
        /// s.
        /// </summary>
        IEnumerator randomExp()
        {
            exploding = true;
            
            ParticleSystem exp1 = GameObject.Find("LatExp1").particleSystem;
            ParticleSystem exp2 = GameObject.Find("LatExp3").particleSystem;
            ParticleSystem exp3 = GameObject.Find("LatExp5").particleSystem;
            ParticleSystem exp4 = GameObject.Find("LatExp2").particleSystem;
            
            ParticleSystem[] exps = new ParticleSystem[]{exp1,exp2,exp3,exp4};
            
            while(exploding)
            {
                exps[Random.Range(0,4)].Play();
                yield return new WaitForSeconds(Random.Range(0.2f,0.7f));
            }
        }
        
        /// <summary>
        /// Builds the field the same way as the helper in AsteroidApproach. It needs the asteroid
        /// field to be loaded first.
        /// </summary>
        void SpawnAsteroids(int count, float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
		{
			Transform field = GameObject.Find ("AsteroidField").transform;
			for (int i = 0; i < count; i++) 
			{
				float randx = Random.Range (xMin, xMax);
				float randy = Random.Range (yMin, yMax);
				float randz = Random.Range (zMin, zMax);
				
				Vector3 vec = new Vector3(randx, randy, randz);	
				GameObject obj = Instantiate(asteroid, vec,  asteroid.transform.rotation) as GameObject;
				obj.transform.localEulerAngles = new Vector3(90, 0, 0);
				obj.transform.parent = field;
			}
		}   
        
        public override IEnumerator SequenceEnd ()
        {
            yield return null;
        }
        
        /// <summary>
        /// Moves the story on to BikBeforeBrownieParty before the Briberio level loads, so that
        /// level reads the new state.
        /// </summary>
        public override void AfterExit()
        {
			GlobalVariablesHolder.Instance.SetBriberioState(GlobalVariablesHolder.BriberioState.BikBeforeBrownieParty);
            AO.LoadNewLevel("Briberio");
        }
    }
