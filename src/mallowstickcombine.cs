/*
 * Combines marshmallow and woodpiece into MarshmallowStick. The preload sets SequenceController's
 * stayInInventory flag before the sequence runs.
 */
using System.Collections;

public class mallowstickcombine : DefaultEventSequence
{

    public override void SequencePreload()
    {
        SequenceController.Instance.stayInInventory = true;
    }

    private IEnumerator CombineMallowAndStick()
    {
        AO.inventory.invcombine("marshmallow", "woodpiece", "MarshmallowStick");
        yield return null;
    }

}
