using UnityEngine;
using System.Collections;

public class Computer_State_Exit : Computer_State_DefaultClass
{
    public override void SetupState()
    {
        
    }
    public override void BeginState(string optionalInput)
    {
        // EndState is empty, so a powerOff that is already running is never stopped.
        StartCoroutine(powerOff());
    }

    public override void EndState()
    {
        
    }
    /// <summary>
    /// Shrinks and hides computer
    /// move gameobject 1000f on x axis of the camera
    /// </summary>
    IEnumerator powerOff()
    {
        // Disable collision with all buttons and land transition(s)
        AO.MouseWaitIcon(true);
        // turn off screen elements here
        ComputerSystemV2.Instance.ClearText("planetdescriptive");
        ComputerSystemV2.Instance.ClearText("addplanetdescriptive");
        ComputerSystemV2.Instance.ResetDestAndFunc();
 
        transform.localScale = new Vector3(0f, 0f, 0f);
        transform.localEulerAngles = Vector3.zero;
        // Moves the screen 1000 units along x to take it out of view. PowerOn moves it back by the
        // same amount, so exit and power on must alternate.
        transform.localPosition += new Vector3(1000f, 0f, 0f);

        yield return null;
        // The overlay flag is cleared only after one frame has passed.
        GameManager.Instance.overlayEnabled = false;
        
        AO.MouseWaitIcon(false);
    }
}
