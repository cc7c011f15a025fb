/*
 * Holds progress flags and counters for the UFO interior and ties them to save and load events.
 * Awake sets a static instance and OnApplicationQuit clears it. OnEnable and OnDisable subscribe
 * Save and Restore to SaveSystemV1's SaveLate and LoadLate. Save copies selected fields into a
 * bool and an int dictionary and stores them, plus two inventory lists, with ES2 under tags built
 * from the save file, this object's name and a suffix. Restore reads them back into the fields,
 * reapplies scene effects, then waits for loading to end before adjusting dialogue questions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ObjectstatesUFOInternal : MonoBehaviour {
	private static ObjectstatesUFOInternal instance = null;
	public static ObjectstatesUFOInternal Instance {
		get {
			return instance;
		}
	}
	void Awake () {
		// Each Awake overwrites the reference, so with several instances the last to wake is
		// returned.
		instance = this;
	}
	void OnApplicationQuit () {
		instance = null;
	}
	/// <summary>
	/// Unsubscribing in OnDisable keeps a disabled or destroyed object out of save and load
	/// callbacks and prevents double subscription on re-enable.
	/// </summary>
	void OnEnable () {
		SaveSystemV1.SaveLate += Save;
		SaveSystemV1.LoadLate += Restore;
	}

	void OnDisable () {
		SaveSystemV1.SaveLate -= Save;
		SaveSystemV1.LoadLate -= Restore;
	}
	public int partsCollected;
	public bool fuel;
	public bool plasmaCoupling;
	public bool infusers;
	public bool exitUfo;
	public int entryPortUnlocked = 1;
	public bool storageUnitRoom1Searched;
	public bool room3Lock;
	/// <summary>
	/// currentRoom and waitingForNewFood are not written by Save, so a load leaves them as they
	/// are.
	/// </summary>
	public string currentRoom = "None";
	public bool jammed;
	public int jammedUnit;
	public bool usedProbeArm;
	public bool powerOn = true;
	public bool unit1 = true;
	public bool unit2 = true;
	public bool unit3 = true;
	public bool unit4 = true;
	public bool firedAtAmmut;
    public List<string> BikPreviousInv = new List<string>();
    public List<string> AmmutPreviousInv = new List<string>();
	
	public int allowLeavingWalkerSequence = 1;

	public bool BrainWashedAlienInPowerRoom = false;

	public bool StoppedConveyorRoom1;

	private Dictionary<string, bool> boolSaves = new Dictionary<string, bool>();
	private Dictionary<string, int> intSaves = new Dictionary<string, int>();
	public bool waitingForNewFood = false;

	void Save(){
		// Dictionary.Add throws on a duplicate key, so without these Clear calls a second save
		// would throw.
		boolSaves.Clear();
		intSaves.Clear();
		boolSaves.Add("exitUfo", exitUfo);
		intSaves.Add("entryPortUnlocked", entryPortUnlocked);
		boolSaves.Add("storageUnitRoom1Searched", storageUnitRoom1Searched);
		intSaves.Add("partsCollected", partsCollected);
		boolSaves.Add("fuel", fuel);
		boolSaves.Add("plasmaCoupling", plasmaCoupling);
		boolSaves.Add("infusers", infusers);
		boolSaves.Add("room3Lock", room3Lock);
		intSaves.Add("allowLeavingWalkerSequence", allowLeavingWalkerSequence);
		boolSaves.Add("firedAtAmmut", firedAtAmmut);
		boolSaves.Add("BrainWashedAlienInPowerRoom", BrainWashedAlienInPowerRoom);
		boolSaves.Add("StoppedConveyorRoom1", StoppedConveyorRoom1);

		boolSaves.Add("powerOn", powerOn);
		boolSaves.Add("jammed", jammed);
		intSaves.Add("jammedUnit", jammedUnit);
		boolSaves.Add("unit1", unit1);
		boolSaves.Add("unit2", unit2);
		boolSaves.Add("unit3", unit3);
		boolSaves.Add("unit4", unit4);
		boolSaves.Add("usedProbeArm", usedProbeArm);
		// With gameObject.name "X" the tag is the save file followed by "?tag=XBikPreviousInv";
		// Restore must build the same strings.
		ES2.Save(BikPreviousInv,SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"BikPreviousInv");
		ES2.Save(AmmutPreviousInv,SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"AmmutPreviousInv");
		ES2.Save(boolSaves,SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"UFOInternalBoolSaves");
		ES2.Save(intSaves,SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"UFOInternalintSaves");
	}
	
	void Restore(){
		boolSaves.Clear();
		intSaves.Clear();
		boolSaves = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "UFOInternalBoolSaves");
		intSaves = ES2.LoadDictionary<string, int>(SaveSystemV1.Instance.saveFile + "?tag=" + gameObject.name + "UFOInternalintSaves");
		// The indexer throws KeyNotFoundException for a missing key; only
		// BrainWashedAlienInPowerRoom, StoppedConveyorRoom1 and usedProbeArm are checked with
		// ContainsKey, so saves lacking those keep the current values.
		exitUfo = boolSaves["exitUfo"];
		entryPortUnlocked = intSaves["entryPortUnlocked"];
		storageUnitRoom1Searched = boolSaves["storageUnitRoom1Searched"];
		partsCollected = intSaves["partsCollected"];
		fuel = boolSaves["fuel"];
		plasmaCoupling = boolSaves["plasmaCoupling"];
		infusers = boolSaves["infusers"];
		room3Lock = boolSaves["room3Lock"];
		firedAtAmmut = boolSaves["firedAtAmmut"];
        if (boolSaves.ContainsKey("BrainWashedAlienInPowerRoom")) {
            BrainWashedAlienInPowerRoom = boolSaves ["BrainWashedAlienInPowerRoom"];
            // The side sequence depends on flag and state. False in RoomsEnterDoor1 runs
            // BrainWAlienRepairing; true in RoomsEnterDoor2 warps BrainWashedAlien to (780, 1203),
            // faces it left and runs BrainWAlienRepairSecond. Any other combination does nothing.
            if (!BrainWashedAlienInPowerRoom && SceneStatesController.Instance.GetState () == "RoomsEnterDoor1") {
					SecondarSequenceRunner.Instance.RunSideSequence("BrainWAlienRepairing",true);
                } else if (BrainWashedAlienInPowerRoom && SceneStatesController.Instance.GetState () == "RoomsEnterDoor2") {
						AO.WarpMoveGlobalAICharacter("BrainWashedAlien",new Vector2(780f,1203f));
                        AO.Instance.Face("BrainWashedAlien",AO.FacingDir.Left);
					SecondarSequenceRunner.Instance.RunSideSequence("BrainWAlienRepairSecond",true);
                }
		}
        if (boolSaves.ContainsKey ("StoppedConveyorRoom1")) {
            StoppedConveyorRoom1 = boolSaves ["StoppedConveyorRoom1"];
        }
        allowLeavingWalkerSequence = intSaves["allowLeavingWalkerSequence"];
		if(allowLeavingWalkerSequence == 3){
			Destroy(GameObject.Find("AlienWalker"));
			Destroy(GameObject.Find("StorageUnit1"));
			Destroy(GameObject.Find("GrumpyRobot"));
			Destroy(GameObject.Find("GrumpyRobotRedControlBox"));
			GameObject.Find("Background Music").audio.Stop();
		}
		powerOn = boolSaves["powerOn"];
		jammed = boolSaves["jammed"];
		jammedUnit = intSaves["jammedUnit"];
		unit1 = boolSaves["unit1"];
		unit2 = boolSaves["unit2"];
		unit3 = boolSaves["unit3"];
		unit4 = boolSaves["unit4"];
		// toggleOnLoad runs on Room2Bak before the power branches below.
		GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherJSTranslater>().toggleOnLoad();
		GameObject room2Bak = GameObject.Find("Room2Bak");
		// Animations and the repeating power sound start only in RoomsEnterRoom2 with power on,
		// while PowerDisabled runs in any state when power is off.
		if (SceneStatesController.Instance.GetState() == "RoomsEnterRoom2") {
			if (powerOn) {
				GameObject.Find("PowerAnimation").animation.Play();
				GameObject.Find("PlasmaCouplingAnimation").animation.Play();
			} 
			if (powerOn) {
				SoundEffects.PlayRepeatingSound("Sounds/UFO Internal/MainPowerUnit", "MainPowerUnit", 0.06f);
			}
		}
		if (!powerOn) {
			room2Bak.GetComponent<PowerUnitWatcherCsharp>().PowerDisabled();
		}
		if(boolSaves.ContainsKey("usedProbeArm")) {
			usedProbeArm = boolSaves["usedProbeArm"];
		}
		// The probe-arm sprite is set on or off on every load to match usedProbeArm.
		if (usedProbeArm) {
			AO.TurnOnSprite("ProbeArmRoom2");
		} else {
			AO.TurnOffSprite("ProbeArmRoom2");
		}
		// The thresholds add up. A value of 4 turns on the hole and wires, smoke and airlock
		// translator; 6 or more does that and also sends OpenDoor.
		if(entryPortUnlocked>=3) {
			AO.controlcenter.GetComponent<UFOInternalFunctions>().TurnOnHoleandWires();
			GameObject.Find("hitPADSmoke").GetComponent<ParticleSystem>().Play();
			GameObject.Find("AirlockPAD").GetComponent<SpriteTranslator>().enabled = true;
		}
		if(entryPortUnlocked>=6) {
			AO.controlcenter.SendMessage("OpenDoor");
		}
		// CheckParts runs on this MonoBehaviour, and the UFOInternalFunctions component must be on
		// the same GameObject.
		if (SaveSystemV1.Instance.saveLoaded)
			StartCoroutine(GetComponent<UFOInternalFunctions>().CheckParts());

		// Both lists are loaded only when the Bik list tag exists; the Ammut tag is read alongside
		// it.
		if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"BikPreviousInv")){
			BikPreviousInv = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"BikPreviousInv");
			AmmutPreviousInv = ES2.LoadList<string>(SaveSystemV1.Instance.saveFile + "?tag=" +gameObject.name+"AmmutPreviousInv");
		}
		StartCoroutine(waitforload());

	}

	/// <summary>
	/// Polls once per frame until saveLoaded turns false, then deactivates helprobot if Threaten is
	/// among the deactivated questions.
	/// </summary>
	IEnumerator waitforload () {
		while (SaveSystemV1.Instance.saveLoaded) {
			yield return null;	
		}
		if(AO.dialoguebox.deactiveQuestionsContains("Threaten")){
			AO.dialoguebox.DeactivateQuestion("helprobot");
		}
	}
}
