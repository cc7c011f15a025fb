using UnityEngine;

public abstract class Computer_State_DefaultClass : MonoBehaviour
{
    public string stateName { get; private set; }
    public bool stateActive;
    /// <summary>
    /// Must run before the component is stored, because SetupStates uses this name as the
    /// dictionary key.
    /// </summary>
    public void SetupStateName()
    {
        this.stateName = this.GetType().Name;
    }

    /// <summary> Called once when this state is registered with the computer </summary>
    public virtual void SetupState()
    {
    }

    /// <summary> Contains code for changing states </summary>
    public virtual void BeginState(string optionalInput)
    {
    }

    /// <summary> Contains code that runs after a state is Complete and the state is ended </summary>
    public virtual void EndState()
    {
    }
}
