using UnityEngine;


//generally use this script to store helper methods, variables, etc. that the state classes will use
//all methodsshould be declared STATIC!  because i will have a reference to this class easily by calling BasteFarm_StateMethods.MyMethod
public class BasteFarm_StateMethods : MonoBehaviour { 
	
	/// <summary>
	/// Set in Awake and cleared on quit, so Instance is null before Awake has run and after the
	/// application quits.
	/// </summary>
	private static BasteFarm_StateMethods instance = null;
	public static BasteFarm_StateMethods Instance{get{return instance;}}

	/// <summary>
	/// Clearing on quit stops later callers from reaching a destroyed instance.
	/// </summary>
	void OnApplicationQuit(){
		instance = null;
	}
	
	void Awake(){
		instance = this;
	}
	
	
}
