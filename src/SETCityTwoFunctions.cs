/*
 * EnterVentSystem moves the player character into the vent system. It can fade out for two
 * seconds, warps to a spot picked by the entry room, and turns on vent mode with the flashlight.
 * It then frees the camera to follow with clipping off, and can fade back in over two seconds.
 */
using UnityEngine;
using System.Collections;
public class SETCityTwoFunctions : MonoBehaviour
{

    

    public enum room
    {
        EntryRoom = 0,
        Office1 = 1,
        RobotRoom = 2
    }

    public static IEnumerator EnterVentSystem(room EnterFrom, bool fadeOut, bool fadeIn)
    {
        if (fadeOut)
        {
            AO.Instance.FadeOut(2f);
            yield return new WaitForSeconds(2f);
        }
       
        Vector2 moveToPos = Vector2.zero;
        AO.FacingDir faceDir = AO.FacingDir.Bottom;
        // Office1 has no case, so it keeps the defaults: position (0, 0) facing bottom.
        switch (EnterFrom)
        {
            case room.EntryRoom:
                moveToPos = new Vector2(-3460f, -494f);
                faceDir = AO.FacingDir.Top;
                break;
            case room.RobotRoom:
                moveToPos = new Vector2(-3289f, -114f);
                faceDir = AO.FacingDir.Left;
                break;
        }
        AO.WarpMoveGlobalPlayerCharacter(moveToPos);
        yield return null;
        AO.Instance.Face("Bik", faceDir);
        ObjectstatesSETCityTwo.Instance.SetInVents(true);
       

        AO.Instance.DisableCameraLimit();
        AO.Instance.EnableCameraFollow();
        ClippingPlanesController.Instance.DisableClippings(); 

        if (fadeIn)
        {
            AO.Instance.FadeIn(2f);
            yield return new WaitForSeconds(2f);
        }

        

    }

    

}
