/*
 * Runs a state machine over the ShipAIClassParent components on the child named AIStates. Awake
 * registers each one by its class name, and Start enters defaultState. SetState exits the current
 * state, records it as previous, then enters and runs the new one. Enum member names must match
 * the state class names exactly.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipAIStatesControl : MonoBehaviour 
{
	public enum MovingStates
	{
		ShipAIState_Patrol,
		ShipAIState_Attack,
		ShipAIState_Stop,
		ShipAIState_StopLookAt,
		ShipAIState_Follow
	}

	private MovingStates currentState = MovingStates.ShipAIState_Stop;
	private MovingStates previousState = MovingStates.ShipAIState_Stop;
	private ShipAIClassParent currentStateClass;

	private Dictionary<string, ShipAIClassParent> stateDictionary = new Dictionary<string,ShipAIClassParent>();

	public MovingStates defaultState;

	public MovingStates PreviousState
	{
		get { return previousState; }
	}

	private void Awake ()
	{
		SetupStates();
	}

	private void Start ()
	{
		SetState(defaultState);
	}

	public void SetState (MovingStates state)
	{
		// Cancels only coroutines started on this component, not those run by the state
		// components.
		StopAllCoroutines();

		// The first call exits Stop, so a ShipAIState_Stop component must be registered.
		stateDictionary[currentState.ToString()].ExitState();

		previousState = currentState;
		currentState = state;

		stateDictionary[state.ToString()].EnterState();

		stateDictionary[state.ToString()].DoState();

	}

	private void SetupStates ()
	{
		var stateScripts = transform.Find ("AIStates").gameObject.GetComponents (typeof(ShipAIClassParent));

		foreach (var stateScript in stateScripts)
		{
			var stateScriptInterface = stateScript as ShipAIClassParent;
			stateScriptInterface.SetupState ();
			stateDictionary.Add (stateScriptInterface.stateName, stateScript as ShipAIClassParent);			
		}
	}

}
