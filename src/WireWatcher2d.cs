/*
 * Runs the wire-crossing puzzle. Releasing on one wire selects it; releasing on a different wire
 * builds a WirePair, whose TwistPair hides both wires, shows each configured pair object that
 * matches the two names, and records that object in currentPairs. Clicking a twisted pair reverses
 * this through TurnOffWirePair. Each change to numWiresCrossed reruns CheckForSuccessFulShort,
 * which lights the indicators and unlocks the entry port at three. Twisted pairs and the count are
 * saved and replayed through ES2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class WirePair{
	public string wire1;
	public string wire2;
	public GameObject wire1Obj;
	public GameObject wire2Obj;
	public bool wire1true=false;
	public bool wire2true=false;
	
	public void SetWirePair(string w1, string w2){
		wire1=w1;
		wire2=w2;
		wire1Obj=GameObject.Find(wire1);
		wire2Obj=GameObject.Find(wire2);
	}
	
	public void TwistPair(){
		int particlecount=0;
		wire1Obj.BroadcastMessage("TurnOff");
		if(wire1Obj.transform.Find("WireElectricMeshParticle")!=null){
			wire1Obj.transform.Find("WireElectricMeshParticle").GetComponent<ParticleSystem>().Stop();
			particlecount++;
		}
		wire1Obj.GetComponent<SpriteTranslator>().enabled=false;
		wire2Obj.BroadcastMessage("TurnOff");
		if(wire2Obj.transform.Find("WireElectricMeshParticle")!=null){
			wire2Obj.transform.Find("WireElectricMeshParticle").GetComponent<ParticleSystem>().Stop();
			particlecount++;
		}
		wire2Obj.GetComponent<SpriteTranslator>().enabled=false;
		
		// Matching does not depend on order: with "B" selected and then "A", an entry with wire1
		// "A" and wire2 "B" still sets both flags. Every matching entry is shown and added, not
		// only the first.
		for(int ii=0;ii<WireWatcher2d.Instance.wirePairList.Count;ii++){
			if(WireWatcher2d.Instance.wirePairList[ii].wire1==wire1 || WireWatcher2d.Instance.wirePairList[ii].wire1==wire2){
				wire1true=true;
			}
			else{
				wire1true=false;
			}
			
			if(WireWatcher2d.Instance.wirePairList[ii].wire2==wire1 || WireWatcher2d.Instance.wirePairList[ii].wire2==wire2){
				wire2true=true;
			}
			else{
				wire2true=false;
			}
			
			if(wire1true==true && wire2true==true){
				WireWatcher2d.Instance.wirePairList[ii].obj.GetComponent<SpriteTranslator>().enabled=true;
				WireWatcher2d.Instance.wirePairList[ii].obj.BroadcastMessage("TurnOn");
				WireWatcher2d.Instance.currentPairs.Add(WireWatcher2d.Instance.wirePairList[ii]);
				wire1true=false;
				wire2true=false;
			}
		}
		
		WireWatcher2d.Instance.activeWire="None";
		
		// particlecount is 1 when exactly one of the two wires had an electric particle child, and
		// the names must also start with different characters. One live and one dead wire count as
		// a crossing; two live or two dead wires do not. saveLoaded silences the sound during a
		// load.
		if(particlecount==1 && wire1Obj.name[0]!=wire2Obj.name[0]){
			if(!SaveSystemV1.Instance.saveLoaded)SoundEffects.PlayAudioClip("Sounds/UFO Internal/UFO_WireCrossSuccess");
			WireWatcher2d.Instance.numWiresCrossed+=1;
		}
		else{
			if(!SaveSystemV1.Instance.saveLoaded)SoundEffects.PlayAudioClip("Sounds/UFO Internal/UFO_WireCrossFail");
		}
	}
}

[System.Serializable]
public class WirePairs{
	/// <summary>
	/// The twisted-pair object shown when its two wires are twisted together, in either order.
	/// </summary>
	public GameObject obj;
	public string wire1;
	public string wire2;
}

public class WireWatcher2d : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		// Instance is set in Awake so that WirePair and the wire colliders can reach it; the three
		// indicators are looked up by object name.
		instance=this;
		Indicator1=GameObject.Find("Indicator1").GetComponent<SpriteTranslator>();
		Indicator2=GameObject.Find("Indicator2").GetComponent<SpriteTranslator>();
		Indicator3=GameObject.Find("Indicator3").GetComponent<SpriteTranslator>();
	}
	
	void OnApplicationQuit(){
		instance=null;
	}
	
	/// <summary>
	/// The watcher subscribes only while enabled, so a disabled watcher neither saves nor restores.
	/// </summary>
	void OnEnable(){
		SaveSystemV1.SaveRealLate+=Save;
		SaveSystemV1.LoadRealLate+=Restore;
	}
	
	void OnDisable(){
		SaveSystemV1.SaveRealLate-=Save;
		SaveSystemV1.LoadRealLate-=Restore;
	}
	
	private static WireWatcher2d instance=null;
	public static WireWatcher2d Instance{
		get{
			return instance;
		}
	}
	
	public List<WirePairs> wirePairList=new List<WirePairs>();
	public List<WirePairs> currentPairs=new List<WirePairs>();
	public string activeWire="None";
	
	private SpriteTranslator Indicator1;
	private SpriteTranslator Indicator2;
	private SpriteTranslator Indicator3;
	
	private int NumWiresCrossed=0;
	
	/// <summary>
	/// Every assignment, including the -=1 in TurnOffWirePair and the load in Restore, starts a
	/// fresh CheckForSuccessFulShort.
	/// </summary>
	public int numWiresCrossed{
		get{return NumWiresCrossed;}
		set{
			NumWiresCrossed=value;
			StartCoroutine(CheckForSuccessFulShort());
		}
	}

	/// <summary>
	/// Releasing the already selected wire again leaves it selected; releasing a different wire
	/// completes a pair and twists it immediately.
	/// </summary>
	public void SetActiveWire(string wire){
		if(activeWire=="None"){
			activeWire=wire;
		}
		else if(activeWire!=wire){
			WirePair pair=new WirePair();
			pair.SetWirePair(activeWire,wire);
			pair.TwistPair();
		}
	}
	
	/// <summary>
	/// Untwists by object name. It hides the pair sprite, re-enables both wires' sprites and
	/// colliders, replays their particles, and drops the pair from currentPairs. Using the same
	/// crossing test as TwistPair, it then subtracts one from the count.
	/// </summary>
	public void TurnOffWirePair(string clickedPair){
		int particlecount=0;

		GameObject thispair=GameObject.Find(clickedPair);
		thispair.GetComponent<SpriteTranslator>().enabled=false;
		activeWire="None";
		
		//look through current pairs
		for(int ii=0;ii<currentPairs.Count;ii++){
			//found selected pair clicked on
			if(currentPairs[ii].obj.name==clickedPair){
				currentPairs[ii].obj.BroadcastMessage("TurnOff");
				//first wire game object
				GameObject currentWire1Obj=GameObject.Find(currentPairs[ii].wire1);
				currentWire1Obj.GetComponent<SpriteTranslator>().enabled=true;
				if(currentWire1Obj.transform.Find("WireElectricMeshParticle")!=null){
					particlecount++;
					currentWire1Obj.transform.Find("WireElectricMeshParticle").GetComponent<ParticleSystem>().Play();
				}
				
				currentWire1Obj.BroadcastMessage("TurnOn");
				//second wire game object
				GameObject currentWire2Obj=GameObject.Find(currentPairs[ii].wire2);
				currentWire2Obj.GetComponent<SpriteTranslator>().enabled=true;
				if(currentWire2Obj.transform.Find("WireElectricMeshParticle")!=null){
					currentWire2Obj.transform.Find("WireElectricMeshParticle").GetComponent<ParticleSystem>().Play();
					particlecount++;
				}
				
				currentWire2Obj.BroadcastMessage("TurnOn");
				
				currentPairs.RemoveAt(ii);
				if(particlecount==1 && currentWire1Obj.name[0]!=currentWire2Obj.name[0]){
					//subtract num wires crossed
					Instance.numWiresCrossed-=1;
				}
			}
		}
	}
	
	public IEnumerator CheckForSuccessFulShort(){
		// All indicators go off first, then the first numWiresCrossed of them come on. A count of
		// 2 lights Indicator1 and Indicator2; counts above 3 still light only three.
		Indicator1.enabled=false;
		Indicator2.enabled=false;
		Indicator3.enabled=false;
		
		if(numWiresCrossed>0){
			for(int ii=0;ii<numWiresCrossed;ii++){
				if(ii==0){
					Indicator1.enabled=true;
				}
				if(ii==1){
					Indicator2.enabled=true;
				}
				if(ii==2){
					Indicator3.enabled=true;
				}
			}
		}
		
		// Raising entryPortUnlocked to 6 makes this branch run once. During a save load, the
		// sound, delay and pad close are skipped, but the AirlockOpened sequence still starts.
		if(numWiresCrossed==3 && ObjectstatesUFOInternal.Instance.entryPortUnlocked<6){
			ObjectstatesUFOInternal.Instance.entryPortUnlocked=6;
			AO.MouseWaitIcon(true);
			if(!SaveSystemV1.Instance.saveLoaded){
				SoundEffects.PlayAudioClip("Sounds/UFO Internal/doorOpen1");
				yield return new WaitForSeconds(1);
				print("Door Unlocked");
				StartCoroutine(GameObject.Find("AirlockPADCloseUp").GetComponent<AirlockPad>().ToggleNoWait());
			}
			SequenceController.Instance.StartSequence("AirlockOpened");
		}
	}
	
	private List<string> currPairsArray1=new List<string>();
	private List<string> currPairsArray2=new List<string>();
	
	private void Save(){
		currPairsArray1.Clear();
		currPairsArray2.Clear();
		
		for(int ii=0;ii<currentPairs.Count;ii++){
			currPairsArray1.Add(currentPairs[ii].wire1);
			currPairsArray2.Add(currentPairs[ii].wire2);
		}
		
		// Each key combines the save file, ES2's ?tag= form and this object's name, so each value
		// is stored under its own tag.
		ES2.Save(currPairsArray1,SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"currPairsArray1");
		ES2.Save(currPairsArray2,SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"currPairsArray2");
		ES2.Save(numWiresCrossed,SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"numWiresCrossed");
	}
	
	private void Restore(){
		// currentPairs is emptied because replaying TwistPair below adds each pair back; entry ii
		// of the two loaded lists forms one pair.
		currentPairs.Clear();
		currPairsArray1.Clear();
		currPairsArray2.Clear();
		
		currPairsArray1=ES2.LoadList<string>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"currPairsArray1");
		currPairsArray2=ES2.LoadList<string>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"currPairsArray2");
		for(int ii=0;ii<currPairsArray1.Count;ii++){
			WirePair pair=new WirePair();
			pair.SetWirePair(currPairsArray1[ii],currPairsArray2[ii]);
			pair.TwistPair();
		}
		// The saved count is assigned last, which overwrites any increments made by the replayed
		// twists.
		numWiresCrossed=ES2.Load<int>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"numWiresCrossed");
	}

}
