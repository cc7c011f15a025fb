/*
 * Brings the computer on screen: enables the overlay, moves it back 1000 units, sets a fixed size
 * or plays the opening animation, waits, then switches to the planet list.
 */
using UnityEngine;
using System.Collections;

public class Computer_State_PowerOn : Computer_State_DefaultClass
{
    public override void SetupState()
    {
        //nothing specific to this state
    }

    public override void BeginState(string optionalInput)
    {
        StartCoroutine(PowerOn());
    }

    public override void  EndState()
    {
        //nothing specific to this state
    }

    /// <summary>
    /// Animate computer pop up
    /// </summary>
    /// <returns></returns>
    IEnumerator PowerOn()
    {
        AO.MouseWaitIcon(true);
        GameManager.Instance.overlayEnabled = true;
        transform.localPosition -= new Vector3(1000f, 0f, 0f);
        // Screens with aspect under 1.6 skip the animation and get a fixed 0.65 scale, so the wait
        // loop below ends at once. Example: 4:3 (about 1.33) takes this branch, 16:9 (about 1.78)
        // animates.
        if (AO.pCam.aspect < 1.6)
        {
            transform.localScale = new Vector3(0.65f, 0.65f, 1f);
            transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            animation["NavsystemOnOffSize85"].speed = 1.0f;
            animation["NavsystemOnOffSize85"].time = 0f;
            animation.Play("NavsystemOnOffSize85");
        }
        while(animation.IsPlaying("NavsystemOnOffSize85"))
        {
            yield return null;
        }
        // The mouse-wait icon stays on one more second before the cursor mode is set and the
        // planet list begins.
        yield return new WaitForSeconds(1f);
        AO.MouseWaitIcon(false);

        AO.gamePointer.GetComponent<CustomCursor>().CursorPointerMode(true);
        ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_PlanetList, string.Empty);
        
    }
}
