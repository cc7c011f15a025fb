using UnityEngine;

public class SETCityOne_StateMethods : MonoBehaviour 
{
	#region properties
	
	//create singleton instance of this controller
	private static SETCityOne_StateMethods instance = null;
	/// <summary>
	/// Null until Awake runs, and set back to null when the app quits.
	/// </summary>
	public static SETCityOne_StateMethods Instance { get { return instance; } }

	// when app quits, set instance to null
	private void OnApplicationQuit() 
	{
		instance = null;	
	}

	// awake
	private void Awake()
	{
		// set instance to this
		instance = this;
	}
	
	#endregion
}
