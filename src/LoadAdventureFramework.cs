using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadAdventureFramework : MonoBehaviour {

	void Awake () {
		adventureFrameWorkLoaded = false;
		string path = "PreFabs/AllScenes/BasicLevel/";
		string pathA = "PreFabs/AllScenes/AdventureFramework/";
		string pathB = "PreFabs/AllScenes/";
		GameObject FrameworkTrans;
		
		if (GameObject.Find("FrameWork") == null) {
			FrameworkTrans = new GameObject("FrameWork");
		}
		else {
			FrameworkTrans = GameObject.Find("FrameWork");
		}

		#if UNITY_FLASH
		Destroy(GameObject.Find("Main Camera").GetComponent<GUILayer>());
		#endif

		if (GlobalVariablesHolder.demoMode) {
			Destroy(transform.Find("alphamessage").gameObject);
		}

		if (GameObject.Find("Control Center").GetComponent<GameManager>().spaceScene == false) {
			Transform mainCamera;
			mainCamera = GameObject.Find("Main Camera").transform;
			mainCamera.position = new Vector3(mainCamera.position.x, 400, mainCamera.position.z);
			mainCamera = null;
		}

		if (GameObject.Find("Main Camera FrameWork") == null) {
			GameObject cam2dFrameWork;
			cam2dFrameWork = new GameObject("Main Camera FrameWork");
			cam2dFrameWork.transform.parent = GameObject.Find("Main Camera").transform;
			cam2dFrameWork.transform.localPosition = Vector3.zero;
			cam2dFrameWork.transform.localEulerAngles = Vector3.zero;
		}

		if (GameObject.Find("Easy Save Default Settings") == null) {
			LoadObject(path, "Easy Save Default Settings", null);
		}

		LoadObject(path, "Pointer", FrameworkTrans.transform);
		#if !UNITY_FLASH
		if (GameObject.Find("Global Variable Holder") == null) {
			LoadObject(path, "Global Variable Holder", null);
		}
		LoadObject(path, "FastForward", FrameworkTrans.transform);
		LoadObject(path, "SprintButton", FrameworkTrans.transform);
		#endif
		string picPath = "PreFabs/AllScenes/Achievements/";
		LoadObject(picPath, "AchievementPopUp", FrameworkTrans.transform);
		LoadObject(picPath, "Achievements", FrameworkTrans.transform);

		LoadObject(path+"MainCamera/", "Front Camera", GameObject.Find("Main Camera FrameWork").transform);
		LoadObject(path+"MainCamera/", "Camera2d", GameObject.Find("Main Camera FrameWork").transform);
		LoadObject(path, "ClippingPlanes", FrameworkTrans.transform);

		if (GameObject.Find("Background Music") == null) {
			GameObject backgroundMusic;
			GameObject backgroundMusic2;
			backgroundMusic = new GameObject("Background Music");
			backgroundMusic.AddComponent<AudioSource>();
			backgroundMusic.audio.loop = true;
			backgroundMusic.audio.playOnAwake = false;
			backgroundMusic2 = new GameObject("Background Music 2");
			backgroundMusic2.AddComponent<AudioSource>();
			backgroundMusic2.audio.loop = true;
			backgroundMusic2.audio.playOnAwake = false;
			backgroundMusic2.transform.parent = backgroundMusic.transform;
		}

		GameObject bkgdMusic = GameObject.Find("Background Music");
		if (bkgdMusic.GetComponent<SaveGeneric>() == null) {
			bkgdMusic.AddComponent<SaveGeneric>();
			bkgdMusic.GetComponent<SaveGeneric>().objectAudioSource = true;
		}

		GameObject bkgdMusic2 = GameObject.Find("Background Music 2");
		if (bkgdMusic2.GetComponent<SaveGeneric>() == null) {
			bkgdMusic2.AddComponent<SaveGeneric>();
			bkgdMusic2.GetComponent<SaveGeneric>().objectAudioSource = true;
		}


		LoadObject(path, "CancelWaiting", FrameworkTrans.transform);
		LoadObject(path, "DialogueBox", FrameworkTrans.transform);

		LoadObject(path, "FadeOutToBlack", FrameworkTrans.transform);
		LoadObject(path, "ImageEffects", FrameworkTrans.transform);
		LoadObject(path, "InventoryItems", FrameworkTrans.transform);

		LoadObject(path, "LoadSaveMenu", FrameworkTrans.transform);
		#if UNITY_FLASH
		LoadObject(path, "MainMenuEx2dFLASH", FrameworkTrans.transform);
		#else
		if (GlobalVariablesHolder.demoMode) {
			LoadObject(path, "MainMenuEx2dDEMOMODE", FrameworkTrans.transform);
		}
		else {
			LoadObject(path, "MainMenuEx2dFULLGAME", FrameworkTrans.transform);
		}
		#endif
		LoadObject(path, "MenusOuterContainer", FrameworkTrans.transform);
		LoadObject(pathA, "InteractWithText", FrameworkTrans.transform);
		LoadObject(path, "MouseWaitIcon", FrameworkTrans.transform);
		LoadObject(path, "MouseCursor", FrameworkTrans.transform);
		LoadObject(pathB, "MouseTarget", FrameworkTrans.transform);

		GameObject.Find("MouseTarget").transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;

		LoadObject(path, "NarrationTextBox", FrameworkTrans.transform);

		if (GameObject.Find("ZoomedViewObjects") == null) {
			GameObject zoomedObjWindow = new GameObject("ZoomedViewObjects");
			zoomedObjWindow.AddComponent<ZoomedViewObjectsDefaultSetup>();
		}
		else if (GameObject.Find("ZoomedViewObjects").GetComponent<ZoomedViewObjectsDefaultSetup>() == null) {
			GameObject.Find("ZoomedViewObjects").AddComponent<ZoomedViewObjectsDefaultSetup>();
		}

		if (GameObject.Find("Control Center").GetComponent<GameManager>().spaceScene == false) {
			Transform oldBackground = GameObject.Find("Background").transform;
			foreach (Transform gi in oldBackground) {
				gi.gameObject.layer = 8;
			}
		}

		GameObject farClickBlocker = new GameObject("FARCLICKBLOCKER");
		farClickBlocker.transform.localEulerAngles = new Vector3(90,0,0);
		farClickBlocker.transform.position = new Vector3 (0,-2000,0);
		BoxCollider blockerBox = farClickBlocker.AddComponent<BoxCollider>();
		blockerBox.size = new Vector3 (90000, 90000, 0.2f);
		farClickBlocker.layer = 8;

	}

	public static bool adventureFrameWorkLoaded = false;
	IEnumerator Start () {
		yield return null;
		adventureFrameWorkLoaded = true;
	}
	
	void LoadObject(string path, string objName, Transform parent){

		GameObject obj = Instantiate((Resources.Load(path+objName) as GameObject)) as GameObject;
		if (obj.transform.parent == null) {
			obj.transform.parent = parent;
		}
		obj.name = objName;

		if (objName.StartsWith("MainMenuEx2d")) {
			obj.name = "MainMenuEx2d";
		}
		
		switch (objName) {
		case "Pointer":
			obj.transform.localPosition = new Vector3(5000, 58.44247f, -5000f);
			obj.transform.localEulerAngles = new Vector3(90,0,0);
			break;
		case "CancelWaiting":
			obj.transform.parent = GameObject.Find("Pointer").transform;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localPosition = Vector3.zero;
			break;
		case "Front Camera":
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			break;
		case "Camera2d":
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localEulerAngles = Vector3.zero;
			break;
		case "FadeOutToBlack":
			obj.transform.parent = GameObject.Find("Pointer").transform;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localPosition = Vector3.zero;
			break;
		case "InventoryItems":
			obj.transform.position = new Vector3 (5000f, 5000f, 5000f);
			break;
		default:
			break;
		}
	}

	void OnDisable () {
		adventureFrameWorkLoaded = false;
	}

	void addComponent(GameObject gameObj, string script) {
		if (gameObj.GetComponent(script) == null) {
			gameObj.AddComponent(script);
		}
	}
}
