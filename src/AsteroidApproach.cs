/*
 * Plays a two-shot space cutscene and then sets up the probe-hacking scene. startapproach finds
 * the exterior ship, camera, planet, UFO and cutscene objects, stores them in fields, fills the
 * AsteroidField with random asteroid copies and stages the wide shot. It then runs closeup to
 * completion. closeup reuses the briberio, extCam and latInt fields, so it needs startapproach to
 * have run first. AfterExit runs once the sequence is over: it turns on a click-blocking collider,
 * starts the HackProbeText zoom and a 0.4 s blink, and autosaves under "ProbeHacking".
 */
using UnityEngine;
using System.Collections;


    public class AsteroidApproach : DefaultEventSequence
    {
        Transform extCam,briberio,latInt,pelusiac,UFO;
        SpriteTranslator cloud;
        ParticleSystem drill1, drill2, probeThrust;
        SpriteTranslator probe, DrilledAsteroid;
        Transform MinedAsteroid;
        GameObject asteroid;

        /// <summary>
        /// Timeline: after one frame FadeIn(2) is called. The camera turns from local yaw 10 to 337
        /// and the ship scales to 0.4 while it lerps from y 344 to -8722, each over 13 s.
        /// FadeOut(3) is called at 10 s. The 3.5 s wait means closeup starts at 13.5 s, after all
        /// the 13 s tweens have ended.
        /// </summary>
        IEnumerator startapproach()
        {
            BriberioFunctions.EnableExteriorShipCam();
            GameObject.Find("NavBak").GetComponent<ComputerSystemV2>().SetState(ComputerSystemV2.States.Computer_State_ExitNoMouseWait,string.Empty);
            briberio = GameObject.Find("BriberioExterior").transform;
            latInt = briberio.Find("BriberioCutScenes").transform;
            extCam = GameObject.Find("ExteriorShipCamera").transform;
            pelusiac = GameObject.Find("PelusiacPlanet").transform;
            UFO = GameObject.Find("UFO1").transform;
            // The prefab must be loaded before SpawnAsteroids, which instantiates it for every
            // asteroid it places.
            asteroid = Resources.Load("PreFabs/Space Objects/SpaceObjects/Asteroid2d/asteroid2dNonInteractive") as GameObject;

            cloud = GameObject.Find("AsteroidCloud").GetComponent<SpriteTranslator>();
            cloud.enabled = true;
            // Places 250 asteroids at random points between these x, y and z bounds.
            SpawnAsteroids(250, 7618f, 20643f, -8807f, -14313f, 3433f, -2232f);

            UFO.position = new Vector3(15772,-13267,2345);
            UFO.localEulerAngles = new Vector3(90,0,0);
            UFO.localScale = new Vector3(6,6,6);
            UFO.Find("Sphere01").renderer.enabled = true;

            briberio.position = new Vector3(14000,344,348);
            briberio.localEulerAngles = new Vector3(270,180,0); 

            pelusiac.transform.position = new Vector3(17223,-13841,1544);
            pelusiac.localEulerAngles = new Vector3(90,0,0);
            pelusiac.GetComponent<SpriteTranslator>().enabled = true;


            extCam.position = new Vector3(14000,0,0);
            extCam.localEulerAngles = new Vector3(90, 10 ,0);
            yield return null;
            AO.Instance.FadeIn(2);
            iTween.RotateTo(extCam.gameObject, iTween.Hash("time", 13,
             "rotation", new Vector3(90,337,0) ,
             "islocal", true,
             "easetype", "linear"));
                iTween.ScaleTo(briberio.gameObject,new Vector3(0.4f,0.4f,0.4f),13);
            StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(briberio,
                new Vector3(14000,-8722,-231), 13));
            yield return new WaitForSeconds(10);
            AO.Instance.FadeOut(3);
            yield return new WaitForSeconds(3.5f);
            yield return StartCoroutine(closeup());      
        }

        /// <summary>
        /// The probe objects are found through the hierarchy: the probe sprite is the parent of the
        /// thrust particle system, and that sprite's parent is the mined asteroid, which also holds
        /// the AsteroidSprite child.
        /// </summary>
        IEnumerator closeup()
        {
            drill1 = GameObject.Find("miningProbeDrill").particleSystem;
            drill2 = GameObject.Find("miningProbeDrill2").particleSystem;
            probeThrust = GameObject.Find("miningProbeThrust").particleSystem;
            probe = probeThrust.transform.parent.GetComponent<SpriteTranslator>();
            DrilledAsteroid = probe.transform.parent.Find("AsteroidSprite").GetComponent<SpriteTranslator>();
            MinedAsteroid = probe.transform.parent;
            drill1.Play();
            drill2.Play();
            probeThrust.Play();
            probe.enabled = true;
            DrilledAsteroid.enabled = true;
            MinedAsteroid.position = new Vector3(13989,-7250,-18);
            
            briberio.position = new Vector3(14000,-4533,-289);
            extCam.position = new Vector3(14000,-5202,0); 
            // Emission is switched off on the MovingStars particle system under the cutscene
            // object for this shot.
            latInt.Find("MovingStars").particleSystem.enableEmission = false;
            
            // The ship eases 2000 units down over 5 s. The 23 s camera turn outlasts the shot:
            // FadeOut(2) is called at 6 s and closeup returns at 8.5 s while the rotation is still
            // running.
            iTween.MoveTo(briberio.gameObject,iTween.Hash("position",new Vector3(14000,-6533,-289),"time",5,"easetype",iTween.EaseType.easeOutCubic));
            iTween.RotateTo(extCam.gameObject, iTween.Hash("time", 23,
             "rotation", new Vector3(90,0,0) ,
             "islocal", true,
             "easetype", "linear"));
            
            AO.Instance.FadeIn(2);
            
            yield return new WaitForSeconds(6);
            AO.Instance.FadeOut(2);
            yield return new WaitForSeconds(2.5f);
        }

        IEnumerator part2()
        {
            BriberioFunctions.DisableExteriorShipCam();
            AO.Instance.DisablePlayerCharacterWalking();
            AO.Instance.EnableCameraFollow();
            AO.Instance.FadeIn(2); 

            yield return new WaitForSeconds(3);
        }

        /// <summary>
        /// Each copy goes at a uniformly random point inside the given bounds. Its euler angles are
        /// set to (90,0,0) while it has no parent, so that is its world rotation. Assigning the
        /// parent afterwards keeps its world pose.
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
        /// The autosave comes last, after the blocker collider, the zoomed text and the blink have
        /// been set.
        /// </summary>
        public override void AfterExit ()
        {
			AO.TurnOnTriggerCollider("BridgeClickBlocker");
			AO.StartZoomedObject("HackProbeText",true);
			GameObject.Find("HackBlink").GetComponent<SpriteTranslator>().StartBlinking(0.4f);
			SaveSystemV1.Instance.AutoSaveNoYield("ProbeHacking");
        }
    }
