/*
 * Moves the mop from the scene into the inventory: it hides the mop's sprite, collider and shadow,
 * adds "mop" to Inventory and sets the hasMop flag.
 */
using System.Collections;

public class PickUpMop : DefaultEventSequence
{
    private IEnumerator pickup()
    {
        yield return null;
        AO.TurnOffSpriteAndCollider("mop");
        AO.TurnOffSprite("mop/Shadow");
        Inventory.Instance.addinv("mop");
        GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasMop, true);
        // The inventory instructions play only in the HounsMonsterAreaTopLevel state while
        // readIntroInvInstructions is false. The flag is set once the inner sequence finishes, so
        // they are shown a single time.
        if (GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.HounsMonsterAreaTopLevel && !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions))
        {
            yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
            GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions, true);
        }
    }
    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
