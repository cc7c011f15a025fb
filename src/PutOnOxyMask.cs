/*
 * Toggles the oxygen mask. Above z -319 only the inner sequence "oxymaskNeg" plays; otherwise the
 * mask goes on or off, swapping Ammut's sprite sets and the interaction animation.
 */
using System.Collections;
using UnityEngine;

public class PutOnOxyMask : DefaultEventSequence
{
    private IEnumerator PutOnMask()
    {
        // At z greater than -319 the mask state stays unchanged; for example, z -300 plays
        // oxymaskNeg and z -400 toggles.
        if (AO.player.transform.position.z > -319f)
        {
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("oxymaskNeg"));
        }
        else
        {
            if (ObjectstatesBriberio.Instance.hasOxyGenMaskOn)
            {
                PutOnOxyMask.TakeOffMask();
            }
            else
            {
                ObjectstatesBriberio.Instance.hasOxyGenMaskOn = true;
                AO.player.GetComponent<CharacterAISettings>().overrideInteractionAni = "OXYMASK";
                // Two comma-separated name lists replace Ammut's walking sprites and animations;
                // TakeOffMask undoes this with ResetToOriginalSpritesAndAni.
                GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>().SetNewSpritesAndAnims("AmmutBackMask, AmmutFrontMask, AmmutRightMask, AmmutRightMask", "AmmutBackMask, AmmutFrontMask, AmmutSideMask, AmmutSideMask");
            }
            // One frame passes before Ammut is turned to the player's current facing, after the
            // sprite swap.
            yield return null;
            AO.Instance.Face("Ammut", AO.player.GetComponent<CharacterWalkingAnimation>().currentFacing);
        }
    }
    /// <summary>
    /// Static, so other code can remove the mask without an instance. It reverses all three changes
    /// made when the mask goes on.
    /// </summary>
    public static void TakeOffMask()
    {
        GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>().ResetToOriginalSpritesAndAni();
        AO.player.GetComponent<CharacterAISettings>().overrideInteractionAni = string.Empty;
        ObjectstatesBriberio.Instance.hasOxyGenMaskOn = false;
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
