/*
 * Runs four power units, Controls1 to Controls4. Normally turning one off switches the previously
 * off one back on. Once jammed, toggles only turn units off, and three or more off disables the
 * power: colliders go off, the remaining units are forced off and, unless a save was loaded, the
 * power-down sequences play. Toggles and jams are echoed via SendMessage to UnitEnableTranslation
 * and UnitJammedTranslation on this GameObject's components.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUnitWatcherCsharp : MonoBehaviour
{
	/// <summary>
	/// Set by either jam method and never cleared here. It sends TogglePower and PowerUnit.Toggle
	/// into their jammed paths.
	/// </summary>
	private bool jammed = false;

	/// <summary>
	/// Names of the last two units turned off outside jammed mode; TogglePower uses them to switch
	/// the older one back on.
	/// </summary>
	public string previousUnitOff = null;
	public string currentUnitOff = null;
	
	private PowerUnit unit1;
	private PowerUnit unit2;
	private PowerUnit unit3;
	private PowerUnit unit4;
	

	private GameObject probeArm; 
	
	
	#region power unit Class PowerUnit
	
	/// <summary>
	/// Wraps one control's unit sprite, its Switch child and a matching indicator. enabled is its
	/// on/off state, and offJammed records that the first jammed turn-off already spawned its
	/// effect.
	/// </summary>
	public class PowerUnit{
		
		private SpriteTranslator powerSwitch;
		private SpriteTranslator powerIndicator;
		private SpriteTranslator powerUnit;
		private PowerUnitWatcherCsharp powerWatcher;
		
		private bool offJammed = false;
		

		public bool enabled{
			get;
			set;
		}



		/// <summary>
		/// Spawns the electrify prefab at the switch, except while a save or a scene state is
		/// loading.
		/// </summary>
		public void Jammed(){
			
			if(SaveSystemV1.Instance.saveLoaded == false && !SceneStatesController.stateLoading){
				
				// jammies
				GameObject cam = Resources.Load("PreFabs/UFOInternal/electrifyWithAutoDestruct") as GameObject;
				GameObject.Instantiate(cam, powerSwitch.gameObject.transform.position, cam.transform.rotation);
			}
		}

		/// <summary>
		/// Needs a scene object named nm with a Switch child. nm[8] picks the indicator suffix,
		/// e.g. "Controls3"[8] is '3', giving PowerUnitIndicator3, so a name shorter than nine
		/// characters throws. Every unit starts enabled.
		/// </summary>
		public void CreateUnit(string nm){


			
			GameObject g = GameObject.Find(nm);
			powerUnit = g.GetComponent<SpriteTranslator>();
			powerSwitch = g.transform.Find("Switch").GetComponent<SpriteTranslator>();
			
			powerWatcher = GameObject.Find("Room2Bak").GetComponent<PowerUnitWatcherCsharp>();
			
			powerIndicator = GameObject.Find("PowerUnitIndicator"+nm[8]).GetComponent<SpriteTranslator>();
			
			enabled = true;

		}

		
		/// <summary>
		/// While the watcher is jammed every toggle goes to TurnOffJammed, so a unit can be turned
		/// off but not back on.
		/// </summary>
		public void Toggle(){
			
			if( !powerWatcher.jammed ){
				
				if(enabled){
				
					TurnOff();
					
				}
				else{
				
					TurnOn();
				}
			
			}
			else{
			
				TurnOffJammed();
			}
		
		}


		private void TurnOn(){
			
			enabled = true;

			powerIndicator.enabled = false;
			powerUnit.SetSprite("PlasmaControls");
			powerSwitch.scale = new Vector2(1f, 1f);
		}


		/// <summary>
		/// The sound plays only outside loading, so restoring state stays silent. It ends with
		/// CheckDisabledUnits, which may disable the power.
		/// </summary>
		private void TurnOff(){
			
			enabled = false;
			
			if(SaveSystemV1.Instance.saveLoaded == false && !SceneStatesController.stateLoading){
				AO.PlayAudioClip("Sounds/UFO Internal/SingPowerUnitOff", 0.5f);
			}

			powerIndicator.enabled = true;
			powerUnit.SetSprite("PlasmaControlsOFF");
			powerSwitch.scale = new Vector2(1f, -1f);
			
			powerWatcher.CheckDisabledUnits();
		}


		/// <summary>
		/// Unlike TurnOff, it plays no sound, leaves the switch scale alone and skips
		/// CheckDisabledUnits, so PowerDisabled can call it without re-entering itself.
		/// </summary>
		public void ForceOff(){
			
			
			enabled = false;

			powerIndicator.enabled = true;
			powerUnit.SetSprite("PlasmaControlsOFF");
		}


		/// <summary>
		/// The first jammed turn-off of this unit spawns the electrify effect. Later ones play the
		/// itsjammed sequence, as an inner sequence when one is already running. Both are skipped
		/// while loading.
		/// </summary>
		private void TurnOffJammed(){
			
			TurnOff();
			
			if(!offJammed){

				offJammed = true;
				
				//jammies
				if(SaveSystemV1.Instance.saveLoaded == false && !SceneStatesController.stateLoading){
					GameObject cam = Resources.Load("PreFabs/UFOInternal/electrifyWithAutoDestruct") as GameObject;
					GameObject.Instantiate(cam, powerSwitch.gameObject.transform.position, cam.transform.rotation);
				}
			}
			else{
			
				//jammies
				if(SaveSystemV1.Instance.saveLoaded == false && !SceneStatesController.stateLoading){
			
					if(SequenceController.Instance.sequenceRunning == true){
					
						AO.Instance.StartCoroutine(powerWatcher.InnerSeqJammed());
					
					}
					else{
					
						SequenceController.Instance.StartSequence("itsjammed");
					}
				}
			}
		}
		

	}
	
	#endregion
	


	void Start(){
	
		probeArm = GameObject.Find("ProbeArmRoom2");
		
		// Units must exist before any toggle or jam, since every method here dereferences unit1 to
		// unit4.
		CreatePowerUnits();
	}
	
	
	void CreatePowerUnits(){
	
		unit1 = new PowerUnit();
		unit1.CreateUnit("Controls1");

		unit2 = new PowerUnit();
		unit2.CreateUnit("Controls2");

		unit3 = new PowerUnit();
		unit3.CreateUnit("Controls3");

		unit4 = new PowerUnit();
		unit4.CreateUnit("Controls4");
	}

	
	/// <summary>
	/// Sets jammed before toggling, so a unit that is on turns off through the jammed path. It then
	/// spawns the unit's effect, moves the probe arm to x -151, -103, 110 or 154 for units 1 to 4,
	/// and reports the jam. Other numbers still set jammed but change nothing else.
	/// </summary>
	public void JamUnit(int unit){
		
		if(ObjectstatesUFOInternal.Instance.usedProbeArm){
			// The arm sprite is enabled only after the probe arm has been used.
			probeArm.GetComponent<SpriteTranslator>().enabled = true;
		}
		
		jammed = true;
		
		switch(unit){
			case 1:
				if(unit1.enabled){
					TogglePower("Controls1");
				}
				unit1.Jammed();
				probeArm.transform.localPosition = new Vector3(-151, probeArm.transform.localPosition.y, probeArm.transform.localPosition.z);
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 2:
				if(unit2.enabled){
					TogglePower("Controls2");
				}
				unit2.Jammed();
				probeArm.transform.localPosition = new Vector3(-103, probeArm.transform.localPosition.y, probeArm.transform.localPosition.z);
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 3:
				if(unit3.enabled){
					TogglePower("Controls3");
				}
				unit3.Jammed();
				probeArm.transform.localPosition = new Vector3(110, probeArm.transform.localPosition.y, probeArm.transform.localPosition.z);
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 4:
				if(unit4.enabled){
					TogglePower("Controls4");
				}
				unit4.Jammed();
				probeArm.transform.localPosition = new Vector3(154, probeArm.transform.localPosition.y, probeArm.transform.localPosition.z);
				SendMessage("UnitJammedTranslation", unit);
				break;
			default:
				break;
		}
	}
	
	
	//this jams the power units but doesnt move the probe arm.
	public void JamUnitFromLaserBlast(int unit){
	
		// As in JamUnit, jammed is set first so the turn-off below takes TurnOffJammed.
		jammed = true;
		
		switch(unit){
			case 1:
				if(unit1.enabled){
					TogglePower("Controls1");
				}
				unit1.Jammed();
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 2:
				if(unit2.enabled){
					TogglePower("Controls2");
				}
				unit2.Jammed();
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 3:
				if(unit3.enabled){
					TogglePower("Controls3");
				}
				unit3.Jammed();
				SendMessage("UnitJammedTranslation", unit);
				break;
			case 4:
				if(unit4.enabled){
					TogglePower("Controls4");
				}
				unit4.Jammed();
				SendMessage("UnitJammedTranslation", unit);
				break;
			default:
				break;
		}
	}
	
	
	/// <summary>
	/// Example outside jammed mode, all on: Controls1 sets current to Controls1 and turns it off.
	/// Controls2 then moves Controls1 to previous, turns Controls2 off and toggles Controls1 back
	/// on. Toggling Controls2 again makes previous equal current, turning it on and clearing both.
	/// </summary>
	void TogglePower(string unit){
		
		if(!jammed){
			
			if(currentUnitOff != null){

				previousUnitOff = currentUnitOff;
			}

			currentUnitOff = unit;
		}
		else{
			
			// In jammed mode the previous unit is forgotten, so it stays off instead of being
			// switched back on.
			previousUnitOff = null;
		}
		

		switch(unit){
			case "Controls1":
				unit1.Toggle();
				SendMessage("UnitEnableTranslation", unit);
				break;
			case "Controls2":
				unit2.Toggle();
				SendMessage("UnitEnableTranslation", unit);
				break;
			case "Controls3":
				unit3.Toggle();
				SendMessage("UnitEnableTranslation", unit);
				break;
			case "Controls4":
				unit4.Toggle();
				SendMessage("UnitEnableTranslation", unit);
				break;
			default:
				break;
		}
		
		//the next device turned on
		if(previousUnitOff == currentUnitOff){
			// Reached when the unit that was already off is toggled again. It has just come back
			// on, so nothing is left tracked.
			previousUnitOff = null;
			currentUnitOff = null;
		}
		
		// Otherwise the older off unit is toggled back on, keeping a single unit off outside
		// jammed mode.
		if(previousUnitOff != null && previousUnitOff != currentUnitOff){
			switch(previousUnitOff){
			case "Controls1":
				unit1.Toggle();
				SendMessage("UnitEnableTranslation", previousUnitOff);
				break;
			case "Controls2":
				unit2.Toggle();
				SendMessage("UnitEnableTranslation", previousUnitOff);
				break;
			case "Controls3":
				unit3.Toggle();
				SendMessage("UnitEnableTranslation", previousUnitOff);
				break;
			case "Controls4":
				unit4.Toggle();
				SendMessage("UnitEnableTranslation", previousUnitOff);
				break;
			default:
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Runs after every TurnOff and disables the power when three or four units are off. E.g. with
	/// Controls2 off, JamUnit(1) turns unit 1 off (count 2), then toggling Controls3 brings it to
	/// 3.
	/// </summary>
	void CheckDisabledUnits() 
	{

		int num = 0;
		
		if( !unit1.enabled ){

			num++;
		}

		if( !unit2.enabled ){
		
			num++;
		}

		if( !unit3.enabled ){
		
			num++;
		}

		if( !unit4.enabled ){
		
			num++;
		}
		
		
		if(num >= 3){
				
			PowerDisabled();
		}
		
	} 
	
	
	public void PowerDisabled(){
		
		#region declare Game objects
		GameObject c1 = GameObject.Find("Controls1");
		GameObject c2 = GameObject.Find("Controls2");
		GameObject c3 = GameObject.Find("Controls3");
		GameObject c4 = GameObject.Find("Controls4");
		#endregion
		
		#region electrification objects
		// Electrify clouds over the distributer and all four controls appear only when no save was
		// loaded.
		if(SaveSystemV1.Instance.saveLoaded == false){
	
			
			//elec cloud
			GameObject elecCloud = Resources.Load("PreFabs/UFOInternal/electrifyWithAutoDestruct") as GameObject;
			GameObject.Instantiate(elecCloud, GameObject.Find("PlasmaDistributer").transform.position, elecCloud.transform.rotation);
			
			GameObject.Instantiate(elecCloud, c1.transform.position, elecCloud.transform.rotation);
			GameObject.Instantiate(elecCloud, c2.transform.position, elecCloud.transform.rotation);
			GameObject.Instantiate(elecCloud, c3.transform.position, elecCloud.transform.rotation);
			GameObject.Instantiate(elecCloud, c4.transform.position, elecCloud.transform.rotation);
		}

		
		#endregion
		
		#region disable colliders
		
		// With colliders off, the controls take no further clicks.
		c1.collider.enabled = false;
		c2.collider.enabled = false;
		c3.collider.enabled = false;
		c4.collider.enabled = false;
		#endregion
		

		
		#region force off units
		// ForceOff is used only on units still on, and it does not call CheckDisabledUnits again.
		if(unit1.enabled){
			unit1.ForceOff();	
		}

		if(unit2.enabled){
			unit2.ForceOff();	
		}

		if(unit3.enabled){
			unit3.ForceOff();	
		}

		if(unit4.enabled){
			unit4.ForceOff();	
		}
		#endregion
		
		#region sprites changed
		
		AO.Instance.FadeInSprite("PowerArmLeft", 1f, 3f);
		AO.Instance.FadeInSprite("PowerArmRight", 1f, 3f);
		AO.Instance.FadeInSprite("PowerOffCenter", 1f, 3f);
		AO.Instance.FadeInSprite("PowerArmDiagRight", 1f, 3f);
		AO.Instance.FadeInSprite("PowerArmDiagLeft", 1f, 3f);
		
		GameObject.Find("PowerAnimation").animation.Stop();
		GameObject.Find("PlasmaCouplingAnimation").animation.Stop();
		GameObject.Find("PlasmaCouplingAnimation").GetComponent<SpriteTranslator>().enabled = false;
		AO.SetObjectState("PlasmaCoupling", 2);
		
		#endregion
		StartCoroutine(EndPowerDisabled());
	}
	
	
	/// <summary>
	/// The effects and sequences run only when no save was loaded and powerOn is still true.
	/// powerOn is cleared at the end either way, so they play once.
	/// </summary>
	IEnumerator EndPowerDisabled(){
		if(SaveSystemV1.Instance.saveLoaded == false && ObjectstatesUFOInternal.Instance.powerOn == true){
			
			#region electrification
	
			AO.MouseWaitIcon(true);
			
			SoundEffects.StopRepeatingSound("MainPowerUnit", 1);
			
			AO.PlayAudioClip ("Sounds/explosion1");
			AO.PlayAudioClip("Sounds/UFO Internal/PowerUnitDiabled", 0.5f);
			
			//wait
			yield return new WaitForSeconds(2f);
			
			// Waits for any running sequence before starting PowerDisabled, then waits for that
			// one to end before moving the brainwashed alien.
			while( SequenceController.Instance.sequenceRunning == true){
				yield return null;
			}
			
			SequenceController.Instance.StartSequence("PowerDisabled");	
			while( SequenceController.Instance.sequenceRunning == true){
				yield return null;
			}
			
			
			#region Brain W Alien come to power room
			
			ObjectstatesUFOInternal.Instance.BrainWashedAlienInPowerRoom = true;
			
			SecondarSequenceRunner.Instance.StopSideSequence("BrainWAlienRepairing");
			
			ClippingPlanesController.Instance.DisableClippings();
			SequenceController.Instance.StartSequence("BrainWAlienMoveToPowerRoom");
			#endregion
			
			#endregion
		}
		ObjectstatesUFOInternal.Instance.powerOn = false;
	}
	
	
	/// <summary>
	/// Plays itsjammed as an inner sequence while another sequence runs, and finishes when that
	/// inner sequence finishes.
	/// </summary>
	public IEnumerator InnerSeqJammed(){
	
		AO.MouseWaitIcon(true);
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence ("itsjammed"));
	}
	
}
