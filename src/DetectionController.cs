/*
 * Runs the detection, damage and dialogue logic for the asteroid field. Start loads dialogue XML,
 * finds the UI objects and sizes the meter steps. Update watches the ship's distance and fires
 * each progress message once. raiselevel and raiseDamagelevel grow the meters and lead to a
 * firebolt or to destroyed. Speak shows the dialogue lines for an id one at a time, and
 * cancelspeak can cut a sequence short. ClearedAsteroid switches to docking mode, and
 * EngageDocking zooms the camera and loads the next level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class DetectionController : MonoBehaviour
{
	//for dialogue
	public TextAsset xmlfile;
	private XmlDocument doc = new XmlDocument ();
	private XmlNodeList nodeList;
	private XmlNode root;
	
	public GameObject abductorfirebolt;
	
	/// <summary>
	/// Distance at which the field counts as cleared. Half of it triggers "keepgoing" and 80%
	/// triggers "keepgoing2".
	/// </summary>
	public float asteroidFieldLength = 7000f;
	
	public int detectionlevel;
	public int maxDetectionLevel = 7;
	
	public int damagelevel;
	public int maxDamageLevel = 6;
	
	private float detectMeterLength;
	private float damageMeterLength;
	private float letterPause = 0.5f;
	
	public bool BriberioDestroyed;
	
	private SpriteTranslator blinklinker;
	
	bool breaktext;
	
	public string[] portraitname;
	public string[] characterName;
	
	void Start()
	{
		// The dialogue is parsed from the text asset's string. With no resolver, external
		// references are not fetched.
		doc.XmlResolver = null;
		doc.Load(new StringReader(xmlfile.text));
		root = doc.DocumentElement;
		
		speakingtextarea = GameObject.Find("SpeakingText").GetComponent<exSpriteFont>();
		sp = GameObject.Find("BigHeadBox").GetComponent<SpriteTranslator>();
		charName = GameObject.Find("CharacterName").GetComponent<exSpriteFont>();
		damageInd = GameObject.Find("Damageind1").GetComponent<SpriteTranslator>();
		detectionInd = GameObject.Find("Detection1").GetComponent<SpriteTranslator>();
		
		blinklinker = detectionInd;
		
		// Each level adds a fixed width to its meter: 42.5/7 ≈ 6.07 per detection level and 42.9/6
		// = 7.15 per damage level with the defaults.
		detectMeterLength = 42.5f/maxDetectionLevel;
		damageMeterLength = 42.9f/maxDamageLevel;
		
		//for dialogue
		StartCoroutine(startlevel());
	}
	
	bool keepgoing;
	bool keepgoing2;
	
	void Update()
	{
		// The keepgoing flags make each message start once, even though the distance stays past
		// the threshold on later frames.
		if (ThirdPersonBriberioController.Instance.distancetraveled > asteroidFieldLength/2 && !keepgoing)
		{
			StartCoroutine(Speak("keepgoing"));
			keepgoing = true;
		}
		if (ThirdPersonBriberioController.Instance.distancetraveled > asteroidFieldLength*.8 && !keepgoing2)
		{
			StartCoroutine(Speak("keepgoing2"));
			keepgoing2 = true;
		}
		if (ThirdPersonBriberioController.Instance.distancetraveled > asteroidFieldLength && !clearedasteroid)
		{
			StartCoroutine(ClearedAsteroid());
			clearedasteroid = true;
		}
	}
	
	public IEnumerator destroyed()
	{
		BriberioDestroyed = true;
		AO.controlcenter.GetComponent<AsteroidFieldFunctions>().MoveControlsOutofView();
		GameObject.Find("MicroJetsControls").transform.localPosition = new Vector3(10000, 0, 0);
		
		// Waits for the whole "destroyed" dialogue before counting the failure and showing the
		// dead menu.
		yield return StartCoroutine(Speak("destroyed"));
		GlobalVariablesHolder.Instance.failedAsteroid++;
		// Uses ==, so the skip option is enabled on exactly the third failure.
		if (GlobalVariablesHolder.Instance.failedAsteroid == 3)
		{
			GameObject skipLev = GameObject.Find("SkipLevel");
			skipLev.GetComponent<BoxCollider>().enabled = true;
			skipLev.GetComponent<exSpriteFont>().enabled = true;
		}
		GameObject.Find("DeadMenu").transform.localPosition = new Vector3(0, 0, 0);
	}
	
	public void raiselevel()
	{
		// Detection no longer rises once the field is cleared.
		if (!clearedasteroid)
		{
			detectionlevel++;
			// With max 7: level 4 warns, level 6 starts blinking, and level 7 grows the meter and
			// fires from the UFO. Levels past 7 do nothing.
			if (detectionlevel == maxDetectionLevel)
			{
				detectionInd.scale += new Vector2(detectMeterLength, 0);
				Instantiate(abductorfirebolt, GameObject.Find("UFO").transform.position, GameObject.Find("UFO").transform.rotation);
			}
			else if (detectionlevel < maxDetectionLevel)
			{
				detectionInd.scale += new Vector2(detectMeterLength, 0);
				if (detectionlevel == maxDetectionLevel-3)
				{
					StartCoroutine(Speak("becareful"));
				}
				if (detectionlevel == maxDetectionLevel-1)
				{
					triggered = true;
					StartCoroutine(blink());
				}
			}
		}
	}
	public void raiseDamagelevel(int lvl)
	{
		// Sets the level one below lvl so the increment lands on lvl. The meter still grows by a
		// single step.
		damagelevel = lvl-1;
		raiseDamagelevel();
	}
	public void raiseDamagelevel()
	{
		damagelevel++;
		// At exactly the max (6 by default), destroyed starts. Further calls past the max do
		// nothing.
		if (damagelevel < maxDamageLevel)
		{
			damageInd.scale += new Vector2(damageMeterLength, 0);
			if (damagelevel == maxDamageLevel-3)
			{
				StartCoroutine(Speak("becarefuldamage"));
			}
		}
		else if (damagelevel == maxDamageLevel)
		{
			StartCoroutine(destroyed());
		}
	}
	
	private IEnumerator blink()
	{
		// Each cycle is 0.2 s hidden, then 1 s shown, twice. triggered is checked after every wait
		// so blinking can stop mid-cycle.
		while (triggered)
		{
			blinklinker.enabled = false;
			yield return new WaitForSeconds(.2f);
			if (!triggered) break;
			blinklinker.enabled = true;
			yield return new WaitForSeconds(1f);
			if (!triggered) break;
			blinklinker.enabled = false;
			yield return new WaitForSeconds(.2f);
			if (!triggered) break;
			blinklinker.enabled = true;
			yield return new WaitForSeconds(1f);
		}
	}
	
	/*
	Typewriter effect for the text for the UFO
	*/
	private IEnumerator TypeText(string text)
	{
		breaktext = false;
		
        speakingtextarea.text = string.Empty;
		// Appends one character every letterPause seconds. Setting breaktext stops the typing
		// early, leaving partial text.
		foreach (char letter in text.ToCharArray())
		{
			if (breaktext) break;
            speakingtextarea.text += letter;
			yield return new WaitForSeconds(letterPause);
		}
	}
	
	private SpriteTranslator damageInd;
	private SpriteTranslator detectionInd;
	
	//for dialogue
	private exSpriteFont speakingtextarea;
	
	private SpriteTranslator sp;
	
	private exSpriteFont charName;
	
	private int character;
	private void portrait(int port)
	{
		// port indexes both portraitname and characterName, so the two arrays must be parallel and
		// long enough.
		sp.SetSprite(sp.GetSpriteIndex(portraitname[port]));
		charName.text = characterName[port];
	}
	
	
	private bool cancelwait;
	private void cancelspeak()
	{
		Debug.Log ("cancelspeak");
		// cancelwait is only set while the portrait box is visible, which is during Speak, so it
		// never carries over to a later sequence.
		if (sp.enabled)
			cancelwait = true;
		AO.Instance.cancelWait = true;
	}
	
	
	//for dialogue
	public IEnumerator Speak(string id)
	{
		GameObject.Find("Box").GetComponent<exSpriteBorder>().enabled = true;
		sp.enabled = true;
		charName.enabled = true;
		
		// Selects every speak element of the dialogue with this id. No match gives zero lines, and
		// the box just opens and closes.
		nodeList = root.SelectNodes("//dialogue[@id='" + id + "']/speak");
		int i = 0;
		
		for (i = 0; i < nodeList.Count; i++)
		{
			speakingtextarea.text = speakingtextarea.gameObject.GetComponent<Ex2dWrapText>().WrapText(nodeList[i].InnerText);
			portrait(AO.parseStringToInt(nodeList[i].Attributes["char"].Value));
			// Each line stays for its character count times textTimer.
			yield return StartCoroutine(AO.Instance.Wait(nodeList[i].InnerText.Length * menuSystemVer2.textTimer));
			// A cancel ends the sequence after the line that is currently showing.
			if (cancelwait)
			{
				cancelwait = false;
				break;
			}
		}
		sp.enabled = false;
		charName.enabled = false;
		speakingtextarea.text = string.Empty;
		GameObject.Find("Box").GetComponent<exSpriteBorder>().enabled = false;
	}
	
	private IEnumerator startlevel()
	{
		yield return new WaitForSeconds(1);
		StartCoroutine(Speak("start"));
	}
	
	private bool clearedasteroid;
	private bool triggered;
	
	private IEnumerator ClearedAsteroid()
	{
		asteroidspawner asteroidfield = GameObject.Find("asteroidfield").GetComponent<asteroidspawner>();
		asteroidfield.keepSpawning = false;
		// Spawning stops first, then the method waits until three or fewer asteroids remain before
		// disabling the spawner.
		while (asteroidfield.counter > 3)
		{
			yield return 0;
		}
		asteroidfield.enabled = false;
		
		cancelspeak();
		
		ThirdPersonBriberioController.Instance.dockingmode = true;
		ThirdPersonBriberioController.Instance.beingDetected = false;
		ThirdPersonBriberioController.Instance.strafespeed = 350;
		GameObject tempcamfollow = GameObject.Find("ExteriorShipCameraFollow");
		tempcamfollow.GetComponent<SmoothFollowDepthY>().height = 140;
		tempcamfollow.GetComponent<SmoothFollowDepthY>().heightDamping = 9f;
		tempcamfollow.GetComponent<SmoothFollowDepthX>().widthDamping = 6f;
		// Raises the speed to at least 921 but never lowers it.
		if (ThirdPersonBriberioController.Instance.speed < 921)
			ThirdPersonBriberioController.Instance.speed = 921;
		
		AO.controlcenter.GetComponent<AsteroidFieldFunctions>().EngageMicroJetControls(true);
		GameObject.Find("UFOdockingpos").GetComponent<SpriteTranslator>().enabled = true;
		
		yield return StartCoroutine(Speak("cleared"));
		yield return StartCoroutine(Speak("cleared2"));
		
		//activate the UFO to fly across the screen & guide the player
		GameObject.Find("UFO").GetComponent<MoveUfo>().enabled = true;
	}
	
	public IEnumerator ClearedAsteroidState()
	{
		cancelspeak();
		
		
		GameObject[] asteroids = GameObject.FindGameObjectsWithTag("asteroid");
		foreach(GameObject i in asteroids) 
		    Object.Destroy(i);
		
		GameObject.Find("asteroidfield").GetComponent<asteroidspawner>().counter = 0;
		
		// 12001 is past the default field length of 7000, so Update's distance checks all pass.
		ThirdPersonBriberioController.Instance.distancetraveled = 12001;
		if (ThirdPersonBriberioController.Instance.speed < 921)
			ThirdPersonBriberioController.Instance.speed = 921;
		// Simulates a press and release of the micro-jet accelerator one frame apart.
		GameObject.Find("MicroJetsAccel").SendMessage("OnInputDown");
		yield return null;
		GameObject.Find("MicroJetsAccel").SendMessage("OnInputUp");
	}
	
	public IEnumerator EngageDocking()
	{
		//Stop the UFO
		GameObject.Find("UFO").GetComponent<MoveUfo>().enabled = false;
		ThirdPersonBriberioController.Instance.speed = 0;
		AO.controlcenter.GetComponent<AsteroidFieldFunctions>().EngageMicroJetControls(false);
		AO.controlcenter.GetComponent<AsteroidFieldFunctions>().MoveControlsOutofView();
		ThirdPersonBriberioController.Instance.dockingmode = false;
		ThirdPersonBriberioController.Instance.enabled = false;
		AO.Instance.FadeOut(3f);
		Camera camzoom = GameObject.Find("ExteriorShipCameraFollow").camera;
		
		// The field of view widens from 38 to 179 in 141 steps of 0.06 s, about 8.5 seconds,
		// before the level change.
		float t = 38;
		while (t < 179)
		{
			t++;
			camzoom.fieldOfView = t;
			yield return new WaitForSeconds(.06f);
		}
		
		yield return new WaitForSeconds(2f);
		
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.AfterDocking;
		AO.LoadNewLevel("briberio");
	}
}
