/*
 * Keeps the Briberio scene's story and prop flags in one component and carries them through the
 * save system. While enabled, it hooks Save and Restore onto SaveSystemV1's early save and load
 * events. Save packs the fields into three typed dictionaries and writes them with ES2, under tags
 * built from the save file path and the object name. Restore reads them back and replays scene
 * effects for the flags that are set, such as the fire colour, the blinking console, the ship
 * shake and side sequences. A coroutine started at the end of Restore finishes the camera setup
 * after the save system's loaded flag clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectstatesBriberio : MonoBehaviour {

	public int enginestatus = 1;
	public int redalert = 1;


	public bool targetonsensor1;

	public int weaponsLockerEmpty = 1;


	public bool readyaddParts;
	public bool readyaddWeapons;
	public bool readyaddEscape;

	public bool eatenSandwich;

	public bool demoOver;

	public bool gravityBootsOn;
	public bool floating;
	public bool hasOxyGenMaskOn;

	public int HounsGrateScrews;
	public bool inHounsKitchen;

	public bool fireStarted;

	public bool abductorScannedFirstTime;
	public bool plasmaConsoleBlinking;

	public bool shipshaking;
	public float timer;

	public bool houn4GunOut;
	
	public bool talkedToTatenenAlreadyBikBeforeBrownie;

	public bool TatenenWorkingEngines;
	public bool AmmutCooking;
	public bool bikIsHidingTorcherRoom;

	public bool bikOnHounsShip; //bik is in hidden room on hounsship
	public bool bikSawHounsBridge;
	
	private Dictionary<string, bool> boolSaves = new Dictionary<string, bool>();
	private Dictionary<string, int> intSaves = new Dictionary<string, int>();
	private Dictionary<string, float> floatSaves = new Dictionary<string, float>();
	
	/// <summary>
	/// Set in Awake and cleared on application quit; if several instances wake, the last one to run
	/// Awake is the one returned.
	/// </summary>
	static ObjectstatesBriberio instance = null;
	public static ObjectstatesBriberio Instance {
		get {
			return instance;
		}
	}

	void Awake() 
	{
		instance = this;

	}

	/// <summary>
	/// Only an enabled instance takes part in saving and loading; OnDisable removes exactly these
	/// handlers, so re-enabling does not subscribe them twice.
	/// </summary>
	void OnEnable() {
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}
	
	void OnDisable() {
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
	}
	
	void OnApplicationQuit() {
		instance = null;
	}
	
	/// <summary>
	/// Each dictionary is cleared first because Dictionary.Add throws on a duplicate key, so a
	/// second save in the same session would fail otherwise.
	/// </summary>
	void Save() {
		boolSaves.Clear();
		intSaves.Clear();
		floatSaves.Clear();

		intSaves.Add("redalert", redalert);
		intSaves.Add("enginestatus", enginestatus);
		boolSaves.Add("targetonsensor1", targetonsensor1);
		intSaves.Add("weaponsLockerEmpty", weaponsLockerEmpty);
		boolSaves.Add("readyaddParts", readyaddParts);
		boolSaves.Add("readyaddWeapons", readyaddWeapons);
		boolSaves.Add("readyaddEscape", readyaddEscape);
		boolSaves.Add("eatenSandwich", eatenSandwich);
		boolSaves.Add("gravityBootsOn", gravityBootsOn);
		boolSaves.Add("floating", floating);
		boolSaves.Add("hasOxyGenMaskOn", hasOxyGenMaskOn);
		intSaves.Add("HounsGrateScrews", HounsGrateScrews);
		boolSaves.Add("inHounsKitchen", inHounsKitchen);
		boolSaves.Add("fireStarted", fireStarted);
		boolSaves.Add("abductorScannedFirstTime", abductorScannedFirstTime);
		boolSaves.Add("plasmaConsoleBlinking", plasmaConsoleBlinking);
		boolSaves.Add("shipshaking", shipshaking);
		// The only float that is saved; Restore starts the brownie timer when it comes back above
		// zero.
		floatSaves.Add("timer", timer);

		boolSaves.Add("houn4GunOut", houn4GunOut);

		boolSaves.Add("talkedToTatenenAlreadyBikBeforeBrownie", talkedToTatenenAlreadyBikBeforeBrownie);
		boolSaves.Add("AmmutCooking", AmmutCooking);
		boolSaves.Add("TatenenWorkingEngines", TatenenWorkingEngines);
		boolSaves.Add("bikIsHidingTorcherRoom", bikIsHidingTorcherRoom);

		boolSaves.Add("bikOnHounsShip", bikOnHounsShip);
		boolSaves.Add("bikSawHounsBridge", bikSawHounsBridge);

		
		// The tag joins the save file path, "?tag=", the GameObject name and a fixed suffix, so
		// objects with different names that carry this component write separate entries.
		ES2.Save(boolSaves, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioBoolSaves");
		ES2.Save(intSaves, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioIntSaves");
		ES2.Save(floatSaves, SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioFloatSaves");
	}
	
	void Restore() {
		boolSaves.Clear();
		intSaves.Clear();
		floatSaves.Clear();
		// The loaded dictionaries replace the cleared ones, so a key that is not in the file is
		// simply absent afterwards.
		boolSaves = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioBoolSaves");
		intSaves = ES2.LoadDictionary<string, int>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioIntSaves");
		floatSaves = ES2.LoadDictionary<string, float>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "ObjectstatesBriberioFloatSaves");

		// These keys are read through the indexer without a ContainsKey check, so a save that
		// lacks any of them throws KeyNotFoundException and stops the rest of Restore. The guarded
		// keys further down may be missing without harm.
		redalert = intSaves["redalert"];
		enginestatus = intSaves["enginestatus"];
		targetonsensor1 = boolSaves["targetonsensor1"];
		weaponsLockerEmpty = intSaves["weaponsLockerEmpty"];
		readyaddParts = boolSaves["readyaddParts"];
		readyaddWeapons = boolSaves["readyaddWeapons"];
		readyaddEscape = boolSaves["readyaddEscape"];
		eatenSandwich = boolSaves["eatenSandwich"];
		inHounsKitchen = boolSaves["inHounsKitchen"]; 
		HounsGrateScrews = intSaves["HounsGrateScrews"];
		hasOxyGenMaskOn = boolSaves["hasOxyGenMaskOn"];

		//converting!
		if(boolSaves.ContainsKey("bikSawHounsBridge"))
		{
			bikSawHounsBridge = boolSaves["bikSawHounsBridge"];
		}
		if(boolSaves.ContainsKey("talkedToTatenenAlreadyBikBeforeBrownie"))
		{
			talkedToTatenenAlreadyBikBeforeBrownie = boolSaves["talkedToTatenenAlreadyBikBeforeBrownie"];
		}

		//OXYGENMASK
		if(hasOxyGenMaskOn)
		{
			GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims("AmmutBackMask, AmmutFrontMask, AmmutRightMask, AmmutRightMask", "AmmutBackMask, AmmutFrontMask, AmmutSideMask, AmmutSideMask");
			AO.player.GetComponent<CharacterAISettings>().overrideInteractionAni = "OXYMASK";
		}

		//GRAVBOOTS
		gravityBootsOn = boolSaves["gravityBootsOn"];
		if(gravityBootsOn)
		{
			AO.player.transform.Find("GravBootsGlow").particleSystem.Play();
		}

		// floating has to be restored before the fire check below, which reads it to choose the
		// blue fire when floating and the red one otherwise.
		floating = boolSaves["floating"];

		fireStarted = boolSaves["fireStarted"];
		if(fireStarted)
		{
			if(floating)
			{

				AO.controlcenter.GetComponent<BriberioFunctions>().TurnFireBlue();
			}
			else
			{
				AO.controlcenter.GetComponent<BriberioFunctions>().TurnFireRed();
			}
		}
		
		abductorScannedFirstTime = boolSaves["abductorScannedFirstTime"];

		plasmaConsoleBlinking = boolSaves["plasmaConsoleBlinking"];
		if(plasmaConsoleBlinking)
		{
			GameObject.Find("ComConsoleREDLIGHT").GetComponent<BlinkingConsoles>().enabled = true;
		}

		shipshaking = boolSaves["shipshaking"];
		if(shipshaking)
		{
			// The coroutine is started on this component with 10 and 22, so it belongs to this
			// object rather than to the control center.
			StartCoroutine(AO.controlcenter.GetComponent<BriberioFunctions>().RandomShipShake(10, 22));
		}

		timer = floatSaves["timer"];
		if(timer > 0)
		{
			AO.controlcenter.GetComponent<BriberioFunctions>().StartBrownieTimer();
		}

		if(boolSaves.ContainsKey("houn4GunOut"))
		{
			houn4GunOut = boolSaves["houn4GunOut"];
			if(houn4GunOut)
			{
				GameObject sceneObj = GameObject.Find("Houn4");
				AO.ChangeSprite(sceneObj, "Houn-GunLeft");
			}
		}

		//RESTORE BRIBERIO EVENTS
		if(boolSaves.ContainsKey("AmmutCooking"))
		{
			//as you can only play it as Bik...so have to check for this
			if(AO.player.name == "Bik")
			{
				AmmutCooking = boolSaves["AmmutCooking"];
				if(AmmutCooking)
				{
					SecondarSequenceRunner.Instance.RunSideSequence("AmmutCooking", false);
				}
			}
		}

		if(boolSaves.ContainsKey("TatenenWorkingEngines"))
		{
			//as you can only play it as Bik...so have to check for this
			if(AO.player.name == "Bik")
			{
				// If the player is not Bik, AmmutCooking and TatenenWorkingEngines are not
				// assigned here and keep the values they held before the load.
				TatenenWorkingEngines = boolSaves["TatenenWorkingEngines"];
				if(TatenenWorkingEngines)
				{
					SecondarSequenceRunner.Instance.RunSideSequence("TatenenEngines", false);
				}
			}
		}
		
		// This is chosen from the global story state rather than a saved flag, so these two side
		// sequences run on every load made in the DefeatedMercsWandering state.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.DefeatedMercsWandering)
		{
			SecondarSequenceRunner.Instance.RunSideSequence("TatenenUsingComputer", false);
			SecondarSequenceRunner.Instance.RunSideSequence("BikUsingComputer", false);
		}

		//BIK HIDING IN TORCHERROOM
		//--loads the off state of meeting room
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.MeetingMercs)
		{
			if(boolSaves.ContainsKey("bikIsHidingTorcherRoom"))
			{
				bikIsHidingTorcherRoom = boolSaves["bikIsHidingTorcherRoom"];
				if(bikIsHidingTorcherRoom)
				{
					// Restoring the hiding state realigns the hidden text, disables walking and
					// moves the camera with a zero duration.
					GameObject.Find("HiddenText").GetComponent<TextButtonBase>().Align();
					
					AO.Instance.DisablePlayerCharacterWalking();
					Vector2 newPos = new Vector2(CameraZoom.getLeftXPos(-3465.0f), Camera.main.transform.position.z);
					StartCoroutine(AO.Instance.MoveMainCameraToPosOverTime(newPos, 0.0f));
				}
			}
			
			if(boolSaves.ContainsKey("bikOnHounsShip"))
			{
				bikOnHounsShip = boolSaves["bikOnHounsShip"];
				if(bikOnHounsShip)
				{
					AO.Instance.SetNewCameraFollowConstraints(-3117,-3667, 312, -345, true);
				}
			}
		}

        // Started last, so it runs only after every restore step above has been applied.
        StartCoroutine(afterSaveLoad());

	}

    /// <summary>
    /// Polls once per frame while SaveSystemV1.Instance.saveLoaded is true. After that flag clears,
    /// it enables camera follow, but only in the TalkTatenenAfterFire state.
    /// </summary>
    IEnumerator afterSaveLoad() {

        while (SaveSystemV1.Instance.saveLoaded)
            yield return null;

        if (GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.TalkTatenenAfterFire)
        {
            AO.Instance.EnableCameraFollow();
        }
    }

}
