/*
 * Base for overlay buttons: down and up must be handled, while enter and exit default to doing
 * nothing; inputNumber identifies which pointer or touch fired.
 */
using UnityEngine;

public abstract class ShipButtonClass : MonoBehaviour
{
    public abstract void OnInputDown(int inputNumber);

    public abstract void OnInputUp(int inputNumber);

    public virtual void OnInputExit(int inputNumber) {  }

    public virtual void OnInputEnter(int inputNumber) { }


}
