/*
 * Adds liquerbottle to the inventory and sets the hasLiquerBottle global flag. One frame later it
 * turns off the bottle's sprite and collider in the scene.
 */
using System.Collections;

public class pickupLiqBott : DefaultEventSequence
{
    private IEnumerator pickupbottle()
    {
        Inventory.Instance.addinv("liquerbottle");
        GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasLiquerBottle, true);
        yield return null;
        AO.TurnOffSpriteAndCollider("liquerbottle");
    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }
}
