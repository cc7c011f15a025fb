/*
 * Event sequence for a pole-and-scanner scene followed by a 3D space cutscene. stickoutpole and
 * bringinpole raise and lower LongPole while GameTronOnPole rocks, and beamout fades the UFO and
 * scanner sprites. SequenceEnd sets "ToWindmillArea" to 2, then runs ani: it fades out the 2D
 * view, builds the cutscene from prefabs, moves the UFO off, destroys what it made and restores
 * the 2D camera and music. AfterExit autosaves under "ConfusedTheUmarians".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gametronhackscanner : DefaultEventSequence{
	
	// Use this for initialization
	public gametronhackscanner(){

	}

	IEnumerator stickoutpole(){
		AO.TurnOnSprite("LongPole");
		AO.TurnOnSprite("GameTronOnPole");
		Transform longPole = GameObject.Find("LongPole").transform;
		// Started without waiting, so the pole moves to (-7497,9) while the rocking below plays.
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(longPole,new Vector2(-7497,9),3));
		GameObject gametron = GameObject.Find("GameTronOnPole");
		// The rocking turns local z to 3, then -3, then 0. Each tween lasts 1.5 s and is followed
		// by a 1.6 s wait, so it ends before the next starts; the last tween is not waited on.
		iTween.RotateTo(gametron,iTween.Hash("z",3,"time",1.5f,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		iTween.RotateTo(gametron,iTween.Hash("z",-3,"time",1.5f,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		iTween.RotateTo(gametron,iTween.Hash("z",0,"time",1.5f,"islocal",true));
	}

	IEnumerator bringinpole(){
		GameObject gametron = GameObject.Find("GameTronOnPole");
		iTween.RotateTo(gametron,iTween.Hash("z",3,"time",1.5f,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		iTween.RotateTo(gametron,iTween.Hash("z",-3,"time",1.5f,"islocal",true));
		yield return new WaitForSeconds(1.6f);
		iTween.RotateTo(gametron,iTween.Hash("z",0,"time",1.5f,"islocal",true));
		
		Transform longPole = GameObject.Find("LongPole").transform;
		// The move back down to y -78 is awaited, then one more second passes before the pole,
		// GameTron and UmarianLittle are hidden.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(longPole,new Vector2(-7497,-78),3));
		yield return new WaitForSeconds(1);
		AO.TurnOffSprite("LongPole");
		AO.TurnOffSprite("GameTronOnPole");
		AO.TurnOffSprite("UmarianLittle");
	}

	IEnumerator beamout(){
		yield return null;
		GameObject.Find("UFO_Alien").GetComponent<SpriteTranslator>().FadeOutSprite(2);
		GameObject.Find("UFO_Alien2").GetComponent<SpriteTranslator>().FadeOutSprite(2);
		GameObject.Find("UmarianScanner").GetComponent<SpriteTranslator>().FadeOutSprite(2);
		// The clip plays in reverse while the three sprites fade over 2 seconds; the trigger
		// colliders go off only after that 2-second wait.
		AO.PlayAudioClipReverse("Sounds/Baste/UmarianBeamIn2",1);
		yield return new WaitForSeconds(2);
		AO.TurnOffTriggerCollider("UFO_Alien2,UmarianScanner");
	}

	override public IEnumerator SequenceEnd(){
		// The object state is set before ani runs, so it is already 2 during the cutscene.
		AO.SetObjectState("ToWindmillArea",2);
		yield return StartCoroutine(ani());
		yield return null;
	}

	IEnumerator ani(){
		GameObject.Find("StepBack").GetComponent<TextButtonBase>().Hide();
		AO.Instance.FadeOut(4);
		AO.Instance.FadeOutBackgroundMusic(3.9f);
		yield return new WaitForSeconds(4);
		// The 2D camera is disabled only after the 4-second fade-out wait; the end of ani enables
		// it again.
		AO.camera2d.enabled = false;
		ScanLines.Instance.StartScan();
		
		AO.Instance.ChangeBackgroundMusic("Music/UFOEncounterInSpace",1,true);
		yield return null;
		// All five cutscene objects are instantiated from this Resources folder, and each
		// reference is kept so it can be destroyed later.
		string prefabFolder = "PreFabs/briberio/3DCutsceneObjs/";
		GameObject shipCam = Instantiate(Resources.Load(prefabFolder+"ExteriorShipCamera") as GameObject) as GameObject;
		shipCam.transform.localEulerAngles = new Vector3(90,0,0);
		shipCam.transform.position = new Vector3(7100,0,0);
		shipCam.camera.enabled = true;
		
		GameObject cutscenelight = Instantiate(Resources.Load(prefabFolder+"3DcutsceneLight") as GameObject) as GameObject;
		cutscenelight.transform.localEulerAngles = new Vector3(0,243,154);
		
		GameObject UFO = Instantiate(Resources.Load(prefabFolder+"UFO1") as GameObject) as GameObject;
		UFO.transform.localEulerAngles = new Vector3(90,0,0);
		UFO.transform.localScale = new Vector3(1,1,1);
		yield return null;
		UFO.transform.position = new Vector3(6951,-293,29);
		UFO.transform.Find("Sphere01").renderer.enabled = true;

		GameObject baste = Instantiate(Resources.Load(prefabFolder+"BasteBig") as GameObject) as GameObject;
		baste.name = "BasteBig";
		baste.transform.position = new Vector3(9052,-6053,1657);
		baste.transform.localEulerAngles = new Vector3(90,0,0);
		AO.TurnOnSprite("BasteBig");
		
		GameObject stars = Instantiate(Resources.Load(prefabFolder+"StarField3dCut") as GameObject) as GameObject;
		stars.name = "Stars3D";
		stars.transform.position = new Vector3(5959,-41134,1623);
		stars.transform.localEulerAngles = new Vector3(90,0,0);
		stars.GetComponent<SpriteTranslator> ().scale = new Vector2 (70, 70);
		AO.TurnOnSprite("Stars3D");
		AO.Instance.FadeIn(3);
		// These rotations are set to 33 and 35 s, longer than the roughly 20 s (10 + 2 + 8) that
		// pass before the objects are destroyed.
		iTween.RotateTo(shipCam,iTween.Hash("islocal",true,"y",340,"time",33,"easetype",iTween.EaseType.linear));
		iTween.RotateBy(UFO.transform.Find("Sphere01").gameObject,iTween.Hash("islocal",true,"y",-.4f,"time",35,"easetype",iTween.EaseType.linear));
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(shipCam.transform,new Vector3(7000,0,0),13));
		// Only the UFO's 10-unit move is awaited; the camera's move, started just before with 13,
		// runs alongside it.
		yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform,new Vector3(6951,-193,29),10));
		AO.PlayAudioClip("Sounds/BriberioJumpSound");
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(UFO.transform,new Vector3(2180,-28830,29),2));
		
		yield return new WaitForSeconds(2);
		AO.Instance.FadeOut(3);
		AO.Instance.FadeOutBackgroundMusic(6);
		// The 8-second wait outlasts both the 3-second fade and the 6-second music fade before the
		// cutscene objects are destroyed.
		yield return new WaitForSeconds(8);
		Object.Destroy(baste);
		Object.Destroy(shipCam);
		Object.Destroy(cutscenelight);
		Object.Destroy(UFO);
		Object.Destroy(stars);
		ScanLines.Instance.StopScanTurnOffLines();
		yield return null;
		// Unused assets are unloaded one frame after the Destroy calls, since Object.Destroy takes
		// effect at the end of the frame.
		Resources.UnloadUnusedAssets();
		AO.Instance.ChangeBackgroundMusic("Music/BikBaste",1,false);
		AO.Instance.FadeInBackgroundMusic(4);
		AO.camera2d.enabled = true;
		AO.Instance.FadeIn(4);
		yield return new WaitForSeconds(4);
		// StepBack, hidden at the start of ani, is realigned only after the final 4-second
		// fade-in.
		GameObject.Find("StepBack").GetComponent<TextButtonBase>().Align();
	}
	override public void AfterExit(){
		SaveSystemV1.Instance.AutoSaveNoYield("ConfusedTheUmarians");
	}

}
