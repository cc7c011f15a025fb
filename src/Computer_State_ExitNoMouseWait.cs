using UnityEngine;
using System.Collections;
/// <summary>
/// used when plaer is already shutting down computer, and shouldn't wait for them to shut it down
/// </summary>
public class Computer_State_ExitNoMouseWait : Computer_State_DefaultClass
{
    public override void SetupState()
    {
        
    }
    public override void BeginState(string optionalInput)
    {
        StartCoroutine(powerOff());
    }

    public override void  EndState()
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
        transform.localPosition += new Vector3(1000f, 0f, 0f);

        GameManager.Instance.overlayEnabled = false;
        yield return null;
    }
}
