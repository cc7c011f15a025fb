/*
 * Base class for AI states: Awake finds the ShipAIController on the parent, and SetupState stores
 * the concrete class name, which is used as the state's lookup key.
 */
using UnityEngine;

public abstract class ShipAIClassParent : MonoBehaviour
{
	public string stateName {get; private set;}
	public ShipAIController shipAICon;

	private void Awake ()
	{
		shipAICon = transform.parent.GetComponent<ShipAIController>();
	}

	public void SetupState()
	{
		stateName = GetType().Name;
	}

	public virtual void EnterState ()
	{

	}

	public abstract void DoState ();

	public virtual void ExitState ()
	{

	}
}
