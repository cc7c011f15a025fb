/*
 * turnOffControls waits for the lift controls at "Exit Ship" to be disabled and then calls
 * FadeOut(2). After 2 s it warps Bik onto the Houns ship at (-3275,-208) and sets tighter
 * camera-follow limits. It then makes Bik face left and calls FadeIn(2).
 */
using UnityEngine;
using System.Collections;


    public class BikLeaveShip : DefaultEventSequence
    {
        IEnumerator turnOffControls()
        {
            AO.MouseWaitIcon(true);
            yield return StartCoroutine(
                GameObject.Find("Exit Ship").GetComponent<BriberioLiftControls>().DisableControlsFromSequence());
            AO.MouseWaitIcon(true);
            AO.Instance.FadeOut(2);
            yield return new WaitForSeconds(2);
            AO.WarpMoveGlobalPlayerCharacter(new Vector3(-3274.949f,0,-207.98f));
            AO.Instance.SetNewCameraFollowConstraints(-3117,-3667,312,-345,true);
            // This flag is what BackToBriberio clears again.
            ObjectstatesBriberio.Instance.bikOnHounsShip = true;
            AO.Instance.Face("Bik",AO.FacingDir.Left);
            AO.Instance.FadeIn(2);
            yield return new WaitForSeconds(2);      
        }
        
        public override IEnumerator SequenceEnd ()
        {
            yield return null;
        }
    }
