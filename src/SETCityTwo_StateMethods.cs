/*
 * Keeps a static reference to itself: each Awake overwrites Instance with the newest component,
 * and quitting the application resets it to null.
 */
using UnityEngine;

public class SETCityTwo_StateMethods : MonoBehaviour
{
	#region Singleton
	private static SETCityTwo_StateMethods instance = null;
	
	public static SETCityTwo_StateMethods Instance
	{
		get { return instance; }
	}
	
	void OnApplicationQuit()
	{
		instance = null;
	}
	
	void Awake()
	{
		instance = this;
	}
	#endregion
	
	
}
