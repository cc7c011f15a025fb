using UnityEngine;
using System.Collections;


    /// <summary>
    /// Walks Bik off while the screen fades, then warps him back onto the Briberio.
    /// </summary>
    public class BackToBriberio : DefaultEventSequence
    {
        IEnumerator backtoLat()
        {
            AO.Instance.AIWalkToPointNoYield(new Vector3(-3138,0,-191));
            AO.Instance.FadeOut(2);
            yield return new WaitForSeconds(2);
            // The camera limit is lifted before the warp, so the camera can reach the new
            // position.
            AO.Instance.DisableCameraLimit();
            // Clearing this flag marks Bik as no longer on the Houns ship.
            ObjectstatesBriberio.Instance.bikOnHounsShip = false;
            AO.WarpMoveGlobalPlayerCharacter(new Vector3(213,0,-596.9f));
            AO.Instance.FadeIn(2);
            yield return new WaitForSeconds(2);   
        }
        
        public override IEnumerator SequenceEnd ()
        {
            yield return null;
        }
    }
