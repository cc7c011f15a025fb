using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A key-to-sequence map; each button name holds at most one sequence.
/// </summary>
public class GameTronEvents : MonoBehaviour {
	/*
	 * You can set an event connected to a certain button, and when that button is pressed, GameTron will check instead.
	 * If no event is present, continue AO action sequence.
	 * Interactables have a "buttonName" string variable for this check.
	 */
	
	private Dictionary<string, string> eventsDictionary = new Dictionary<string, string>(); // button name (key), sequence to start (value)
	
	private static GameTronEvents instance = null;
	
	public static GameTronEvents Instance
	{
		get
		{
			return instance;
		}
	}
	
	void OnEnable() {
		instance = this;
	}
	
	void OnDisable() {
		instance = null;
	}
	
	/// <summary>
	/// Any old entry is removed first so that Add cannot throw on a duplicate key; the newest
	/// sequence wins.
	/// </summary>
	public void SetCurrentEvent(string buttonName, string sequenceName) {
		if (eventsDictionary.ContainsKey(buttonName)) {
			eventsDictionary.Remove(buttonName);
		}
		eventsDictionary.Add(buttonName, sequenceName);
	}
	
	public void RemoveEvent(string buttonName) {
		eventsDictionary.Remove(buttonName);
	}
	
	public void SetNoEvents() {
		eventsDictionary.Clear();
	}
	
	/// <summary>
	/// True means a sequence was started and the caller should skip its normal action.
	/// </summary>
	public bool CheckEvents(string buttonName) {
		if (eventsDictionary.ContainsKey(buttonName)) {
			
			SequenceController.Instance.StartSequence(eventsDictionary[buttonName]);
			return true;
		}
		return false;
	}
}
