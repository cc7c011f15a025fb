/*
 * Plays the cutscene in which the ship is destroyed above Baste. Behind a 2 s fade it switches to
 * the exterior ship camera and repositions the planet, two fighters and the ship. It then starts
 * 10 s moves and rotations for all of them. Two volleys from SETFighter3 follow a second apart,
 * then an explosion prefab and a 2D explosion mark the ship, and its inner cutscene model is
 * hidden. After exit the death menu opens.
 */
using UnityEngine;
using System.Collections;

public class DestroyLatOverBaste : DefaultEventSequence {	
	
	private IEnumerator destroy(){
		AO.Instance.FadeOut(2f);
		
		// Waits slightly past the 2 s fade so the rearrangement below stays hidden.
		yield return new WaitForSeconds(2.1f);
		
		BriberioFunctions.EnableExteriorShipCam();
		BriberioFunctions.EnableExteriorShipCam();
		
		Transform shipCam=GameObject.Find("ExteriorShipCamera").transform;
		
		shipCam.localEulerAngles=new Vector3(90, 0,0);
		
		yield return null;
		
		Transform baste=GameObject.Find("BasteBig").transform;
		// Removes the parallax component before the planet is placed and scaled by hand.
		Destroy(baste.GetComponent<ParalaxScript>());
		
		baste.gameObject.layer=16;
		baste.localEulerAngles=new Vector3(90f,0,0);
		baste.position=new Vector3(7155f, -11701f, 1657f);
		baste.GetComponent<SpriteTranslator>().scale= new Vector2(9,9);
				
		SpriteTranslator fighter3=GameObject.Find("SETFighter3").GetComponent<SpriteTranslator>();

		SpriteTranslator fighter1=GameObject.Find("SETFighter").GetComponent<SpriteTranslator>();
		
		
		fighter3.enabled=true;
		fighter3.transform.position=new Vector3(4035f, -1828f, 1990f);
		
		fighter3.transform.localEulerAngles=new Vector3(90f, 347f, 0f);
				
				
		fighter1.enabled=true;
		fighter1.transform.position=new Vector3(4552f, -2010f, 2576f);
		fighter1.scale=new Vector2(-2f, 2f);
		fighter1.transform.localEulerAngles=new Vector3(90f, 347f, 0f);
		
		Transform lat=GameObject.Find("BriberioExterior").transform;
		
		Transform innerLat=lat.Find("BriberioCutScenes");
		lat.position=new Vector3(7156f, -2657f, 1615f);
		lat.localEulerAngles=Vector3.zero;

		innerLat.localEulerAngles=new Vector3(17f, 87f, 76f);
       		 	 
		
		innerLat.Find("Spaceship2/Engines").gameObject.SetActive(false);
		
		// These moves and rotations start without yield and all last 10 s, so they run together
		// while the fade-in and firing proceed.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam,new Vector3(4857f,76686f,1344f), 10f));
		iTween.RotateTo(shipCam.gameObject, iTween.Hash("y", 355, "islocal", true, "time", 10, "easetype", iTween.EaseType.linear));

		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter1.transform,new Vector3(5081f,-2010f, 2365f), 10f));
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(fighter3.transform,new Vector3(4714f,-1828f, 1990f), 10f));
		iTween.RotateTo(innerLat.gameObject, iTween.Hash("y", 18, "islocal", true, "time", 10, "easetype", iTween.EaseType.linear));

		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(1f);
		
		// Started without waiting. The second volley begins a second later, while the first
		// volley's 1.5 s projectile is still in flight.
		StartCoroutine(FighterFire(new Vector3(7252f, -1828f, 1833f), new Vector3(7023f, -1828f, 1590f)));
		
		yield return new WaitForSeconds(1f);
		
		StartCoroutine(FighterFire(new Vector3(7200f, -1828f, 1833f), new Vector3(7023f, -1828f, 1590f)));
		
		yield return new WaitForSeconds(1f);
		
		GameObject exp2 = (GameObject) GameObject.Instantiate( Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject);
	
		// Placed at the ship's x and z, with y fixed at -1828, the height used for SETFighter3.
		exp2.transform.position= new Vector3( lat.position.x, -1828f, lat.position.z);
		
		AO.Play2dExplosion3dLayer(new Vector3(lat.position.x, -1828f, lat.position.z), false, new Vector2(100,100), new Vector3(90f,0,0));
		
		innerLat.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(6f);
		
	}
	
	
	/// <summary>
	/// Fires both SETFighter3 guns: each projectile's particles play while it lerps to its target,
	/// taking 1 s and 1.5 s. An explosion spawns at each target as that projectile stops. Both
	/// projectiles then return to their saved start positions for the next volley.
	/// </summary>
	private IEnumerator FighterFire(Vector3 target1, Vector3 target2){
		Transform fighter=GameObject.Find("SETFighter3").transform;
		
		Transform gun1=fighter.Find("fighterProjectile");
		Transform gun2=fighter.Find("fighterProjectile2");
		
		Vector3 gun1Pos=gun1.position;
		Vector3 gun2Pos=gun2.position;
		
		gun1.particleSystem.Play();
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun1, target1, 1f));
		
		gun2.particleSystem.Play();
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(gun2, target2, 1.5f));
		
		
		
		yield return new WaitForSeconds(1f);
		
		gun1.particleSystem.Stop();
		
		GameObject exp1 = (GameObject) GameObject.Instantiate( Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject);
	
		exp1.transform.position= target1;
		
		// Brings the total to 1.5 s, matching the second projectile's lerp time.
		yield return new WaitForSeconds(0.5f);
		
		gun2.particleSystem.Stop();
		
		GameObject exp2 = (GameObject) GameObject.Instantiate( Resources.Load("PreFabs/Space Objects/Explosions/LargeShipExp") as GameObject);
	
		exp2.transform.position= target2;
		
		gun1.position=gun1Pos;
		
		gun2.position=gun2Pos;
		
		yield return null;
		
	}
	
	
	
	public override IEnumerator SequenceEnd(){
		
		yield return null;
		
		
		
	}
	
	public override void AfterExit() {
		MainMenuEx2d.Instance.deathMenu();
	}
	
}
