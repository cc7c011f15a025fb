/*
 * Mirrors power unit state into ObjectstatesUFOInternal found on Control Center, and replays it on
 * load. Toggle reports flip the stored flags, jam reports store the unit, and toggleOnLoad resends
 * JamUnit and TogglePower via SendMessage to this GameObject's components.
 */
using UnityEngine;

public class PowerUnitWatcherJSTranslater : MonoBehaviour
{
	
	ObjectstatesUFOInternal states;
	
	void Awake(){
		
		states = GameObject.Find("Control Center").GetComponent<ObjectstatesUFOInternal>();
	}
	
	
	public void toggleOnLoad(){
		
		// The jam is replayed first, so the toggles below follow the jammed path.
		if(states.jammed){
			
			SendMessage("JamUnit", states.jammedUnit);
		}
		
		
		
		 // Each flag is set true before sending TogglePower, because that toggle reports back
		 // through UnitEnableTranslation and flips it to false again.
		 if(states.unit1 == false){
		
			states.unit1 = true;
			SendMessage("TogglePower", "Controls1");
		}
		
		if(states.unit2 == false){
			
			states.unit2 = true;
			SendMessage("TogglePower", "Controls2");
		}
		
		if(states.unit3 == false){

			states.unit3 = true;
			SendMessage("TogglePower", "Controls3");
		}
		
		if(states.unit4 == false){
			
			states.unit4 = true;
			SendMessage("TogglePower", "Controls4");
		}
	}
	
	

	
	
	/// <summary>
	/// Inverts the stored flag for the named unit. Names other than Controls1 to Controls4 are
	/// ignored.
	/// </summary>
	public void UnitEnableTranslation(string unit){
		
		switch(unit){
			case "Controls1":
				if(states.unit1){
					states.unit1 = false;
				}
				else{
					states.unit1 = true;
				}
				
				break;
				
			case "Controls2":
				if(states.unit2){
					states.unit2 = false;
				}
				else{
					states.unit2 = true;
				}
				
				break;
				
			case "Controls3":
				if(states.unit3){
					states.unit3 = false;
				}
				else{
					states.unit3 = true;
				}
				
				break;
				
			case "Controls4":
				if(states.unit4){
					states.unit4 = false;
				}
				else{
					states.unit4 = true;
				}
				
				break;
			default:
				break;
		}
	}
	
	
	public void UnitJammedTranslation(int unit){

		states.jammedUnit = unit;
				
		states.jammed = true;
	}
	
	
}
