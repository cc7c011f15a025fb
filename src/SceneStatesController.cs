using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Runs the level's scene states. It sits on the level's "Control Center" object together with the level's state
//components (State_<Level>_<State>, subclasses of DefaultSceneStateClass), which it knows by the stateName their
//SetupState gives them. A level starts in overrideStateOnLevelLoad if it was set before the load, else in "Default";
//a loaded save starts in its saved state instead (SaveSystemV1 calls RestoreSceneState).
public class SceneStatesController : MonoBehaviour 
{
	//name of the current state with its sub-state appended, e.g. "HoldingCell1"
	public static string currentState = string.Empty;
	
	//true from SetState until the state's PerformState ends in StateLoaded
	public static bool stateLoading = false;
	
	//set before a level loads to pick the state the new level starts in; cleared when used
	public static string overrideStateOnLevelLoad = string.Empty;
	
	private static SceneStatesController instance;
	public static SceneStatesController Instance
	{
		get
		{
			return instance;
		}
	}
	
	private Dictionary<string, DefaultSceneStateClass> states;
	private DefaultSceneStateClass runningState;
	
	//the state name and sub-state the next save keeps
	private string saveStateName = string.Empty;
	private string saveSubState = string.Empty;
	
	void Awake()
	{
		instance = this;
		currentState = string.Empty;
		// the level has no state until its first one has loaded
		stateLoading = true;
	}
	
	//the first state starts once the adventure framework is up
	IEnumerator Start()
	{
		while (!LoadAdventureFramework.adventureFrameWorkLoaded)
		{
			yield return null;
		}
		
		if (SaveSystemV1.Instance.saveLoaded)
		{
			yield break;
		}
		
		string startState = "Default";
		if (overrideStateOnLevelLoad != string.Empty)
		{
			startState = overrideStateOnLevelLoad;
			overrideStateOnLevelLoad = string.Empty;
		}
		SetState(startState);
	}
	
	void SetupStates()
	{
		states = new Dictionary<string, DefaultSceneStateClass>();
		foreach (Component component in GetComponents(typeof(DefaultSceneStateClass)))
		{
			DefaultSceneStateClass state = component as DefaultSceneStateClass;
			state.SetupState();
			states[state.stateName] = state;
		}
	}
	
	public void SetState(string stateName)
	{
		SetState(stateName, string.Empty);
	}
	
	//runs the state's PerformState(subState), or PerformState() when there is no sub-state
	public void SetState(string stateName, string subState)
	{
		if (states == null)
		{
			SetupStates();
		}
		
		if (runningState != null)
		{
			runningState.ExitState();
			runningState = null;
		}
		
		currentState = stateName + subState;
		saveStateName = stateName;
		saveSubState = subState;
		
		if (!states.ContainsKey(stateName))
		{
			Debug.LogError("No scene state named " + stateName + " in " + Application.loadedLevelName);
			stateLoading = false;
			return;
		}
		
		runningState = states[stateName];
		stateLoading = true;
		print("Loading State: " + currentState);
		if (subState == string.Empty)
		{
			runningState.StartCoroutine(runningState.PerformState());
		}
		else
		{
			runningState.StartCoroutine(runningState.PerformState(subState));
		}
	}
	
	//coroutine form: ends when the state has loaded
	public IEnumerator SetStateYield(string stateName)
	{
		SetState(stateName);
		while (stateLoading)
		{
			yield return null;
		}
	}
	
	public string GetState()
	{
		return currentState;
	}
	
	//changes the state name without running it: what GetState gives and what the next save keeps
	public void OverrideStateName(string stateName)
	{
		OverrideStateName(stateName, string.Empty);
	}
	
	public void OverrideStateName(string stateName, string subState)
	{
		currentState = stateName + subState;
		saveStateName = stateName;
		saveSubState = subState;
	}
	
	public void SaveSceneState()
	{
		ES2.Save(saveStateName, SaveSystemV1.Instance.saveFile + "?tag=SceneStateName");
		ES2.Save(saveSubState, SaveSystemV1.Instance.saveFile + "?tag=SceneSubState");
	}
	
	public void RestoreSceneState()
	{
		string stateName = "Default";
		string subState = string.Empty;
		if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=SceneStateName"))
		{
			stateName = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=SceneStateName");
			subState = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=SceneSubState");
		}
		SetState(stateName, subState);
	}
}
