/*
 * Holds the station's progress flags and countdown timer behind a static Instance set in Awake.
 * TimerCountdown takes one off the timer per second while no sequence, iMode or dialogue is
 * active. Once the timer passes below zero, it starts FailTimerSeq if TimerStarted is still true.
 * Save and Restore hook the late save events, keeping the flags in one bool dictionary and the
 * timer in a float dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectstatesBasteOrbitingStation : MonoBehaviour 
{
	private static ObjectstatesBasteOrbitingStation instance = null;
	public static ObjectstatesBasteOrbitingStation Instance
	{
		get {return instance;}
	}
	
	/// <summary>
	/// Starts at 70 and counts seconds in TimerCountdown; Restore replaces it with the saved value.
	/// </summary>
	float timer = 70f;
	public float getTimer
	{
		get{return timer;}
	}

    public bool dozerOn;
    public bool garbageAreaIntroHasRun;
    public bool gaveFullBatteryTalandra;
    public bool gaveCoolantRodTalandra;
    public bool enteredMaintanenceBikFirstTime;
	public bool TimerStarted;
    public bool AmmutTalkComs;
    public bool openedFieldCorridor = false;
	
	Dictionary<string, bool> boolSaves = new Dictionary<string, bool>();
	Dictionary<string, float> floatSaves = new Dictionary<string, float>();
	
	void Awake()
	{
		instance = this;	
	}
	
	void OnApplicationQuit()
	{
		instance = null;
	}
	
	void OnEnable()
	{
		SaveSystemV1.SaveLate += Save;
		SaveSystemV1.LoadLate += Restore;
	}
	
	void OnDisable()
	{
		SaveSystemV1.SaveLate -= Save;
        SaveSystemV1.LoadLate -= Restore;
    }
	
	public IEnumerator TimerCountdown()
	{
		TimerStarted = true;
		
		// The loop runs while timer >= 0, so from 70 it ticks 71 times and leaves at -1, about 71
		// seconds of unpaused play.
		while(timer >= 0f)
		{
			// The count pauses while a sequence runs, iMode is on or a dialogue is open, and this
			// check repeats before each tick.
			while(SequenceController.Instance.sequenceRunning || GameManager.Instance.iMode || AO.dialoguebox.inDialogue)
				yield return null;
			
			timer--;
			yield return new WaitForSeconds(1f);
		}
		
		while(SequenceController.Instance.sequenceRunning || GameManager.Instance.iMode || AO.dialoguebox.inDialogue)
			yield return null;
		
		// TimerStarted is checked again here, so setting it false before the count ends keeps the
		// fail sequence from starting.
		if(TimerStarted)
		{
			Transform Ammut = GameObject.Find("Ammut").transform;
			
			//put ammut on the belt if she is not placed properly and in the detection area
			if(Ammut.GetComponent<SpriteTranslator>().enabled == false && Ammut.parent.name == "DetectionArea")
			{
				AO.TurnOnSprite("Ammut");
				AO.TurnOffSprite("AmmutHoldUpTray");
				Ammut.parent = GameObject.Find("NPC").transform;
				Vector3 shadPos = GameObject.Find("Mag Lifter/Shadow").transform.position;

                StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(Ammut, new Vector2(shadPos.x, shadPos.z), 1f));
			}
			
			// When CoolantRodUnlockBak sits at local x 0, its zoomed view is ended at once before
			// FailTimerSeq starts.
			if(GameObject.Find("CoolantRodUnlockBak").transform.localPosition.x == 0)
				AO.EndZoomedObjectImmidiate("CoolantRodUnlockBak");

			SequenceController.Instance.StartSequence("FailTimerSeq");
		}
		
	}
	
	/// <summary>
	/// Both dictionaries are cleared and refilled on each call, so Add never meets an existing key.
	/// fanOn is read from the TurnOnFan on Sequences, and liftConActive is true when LiftControls
	/// sits below local x 1000.
	/// </summary>
	void Save()
	{
		boolSaves.Clear();
		floatSaves.Clear();
		
		boolSaves.Add("dozerOn", dozerOn);
		boolSaves.Add("garbageAreaIntroHasRun", garbageAreaIntroHasRun);
		boolSaves.Add("gaveFullBatteryTalandra", gaveFullBatteryTalandra);
		boolSaves.Add("gaveCoolantRodTalandra", gaveCoolantRodTalandra);
		boolSaves.Add("enteredMaintanenceBikFirstTime", enteredMaintanenceBikFirstTime);
        boolSaves.Add("fanOn", GameObject.Find("Sequences").GetComponent<TurnOnFan>().fanOn);
		boolSaves.Add("TimerStarted", TimerStarted);
        boolSaves.Add("AmmutTalkComs", this.AmmutTalkComs);
        boolSaves.Add("openedFieldCorridor", this.openedFieldCorridor);
		
		bool liftConActive = false;
		if(GameObject.Find("LiftControls").transform.localPosition.x < 1000)
			liftConActive = true;

        boolSaves.Add("liftConActive", liftConActive);
		
		ES2.Save<string, bool>(boolSaves, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "boolSaves");

        floatSaves.Add("timer", timer);
		ES2.Save<string, float>(floatSaves, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "floatSaves");

	}
	
	void Restore()
	{
		boolSaves.Clear();
		// The loaded dictionary replaces the cleared one. The first five flags and fanOn are read
		// without a key check, so the save must contain them; later keys are guarded with
		// ContainsKey.
		boolSaves = ES2.LoadDictionary<string, bool>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "boolSaves");
		floatSaves.Clear();
		
		if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "floatSaves"))
		{
			floatSaves = ES2.LoadDictionary<string, float>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "floatSaves");
		}

        GameObject fanSounds = GameObject.Find("Sequences");

        fanSounds.GetComponent<TurnOnFan>().fanOn = boolSaves["fanOn"];
        if (fanSounds.GetComponent<TurnOnFan>().fanOn == true)
        {
            fanSounds.GetComponent<TurnOnFan>().TurnFanOn();
        }

        dozerOn = boolSaves["dozerOn"];
        garbageAreaIntroHasRun = boolSaves["garbageAreaIntroHasRun"];
        gaveFullBatteryTalandra = boolSaves["gaveFullBatteryTalandra"];
        gaveCoolantRodTalandra = boolSaves["gaveCoolantRodTalandra"];
        enteredMaintanenceBikFirstTime = boolSaves["enteredMaintanenceBikFirstTime"];

        if (boolSaves.ContainsKey("openedFieldCorridor"))
        {
            openedFieldCorridor = boolSaves["openedFieldCorridor"];
            if (openedFieldCorridor == true)
            {
                AO.DisableGridObstacle("LaserDoorBlocker");
            }
        }
			
		if(boolSaves.ContainsKey("liftConActive")) //For old saves without this key
		{
			bool liftConActive = boolSaves["liftConActive"];
			
			if(liftConActive)
				StartCoroutine(waitToSetPlayer());
		}
		
		if(boolSaves.ContainsKey("TimerStarted"))
		{
			TimerStarted = boolSaves["TimerStarted"];
			// timer is read whenever TimerStarted is present, since Save writes both together. If
			// the timer was running, TimerCountdown restarts from the saved value.
			timer = floatSaves["timer"];
			
			if(TimerStarted)
				StartCoroutine(TimerCountdown());
		}
        
        if (boolSaves.ContainsKey("AmmutTalkComs"))
        {
            this.AmmutTalkComs = boolSaves["AmmutTalkComs"];
        }

		StartCoroutine(waitforload());
	}
	
	/// <summary>
	/// Waits until saveLoaded turns false, then reapplies the debris parent and DetectionArea
	/// position and reopens the ComputerBank overlay if AmmutTalkComs was set.
	/// </summary>
	IEnumerator waitforload()
	{
		while(SaveSystemV1.Instance.saveLoaded)
			yield return null;
		
		GameObject.Find("DebrisOnTalandra").transform.parent = GameObject.Find("GarbageArea").transform;
		GameObject.Find("DetectionArea").transform.localPosition = new Vector3(0f, -99.72883f, 15.41457f);
        
        if(this.AmmutTalkComs)
        {
            AO.dialoguebox.startoverlay("ComputerBank", "StartPoint");
        }
	}
	
	/// <summary>
	/// Waits for saveLoaded to be true before enabling walking, the opposite wait to waitforload.
	/// </summary>
	IEnumerator waitToSetPlayer()
	{
		while(!SaveSystemV1.Instance.saveLoaded)
			yield return null;
		
		AO.Instance.EnablePlayerCharacterWalking();
	}
}
