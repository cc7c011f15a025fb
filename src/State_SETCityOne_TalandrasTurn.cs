/*
 * Scene state for Talandra's part. Control passes to Bik, then to Talandra, who is placed beside
 * Bik; Ammut and the thugs are set as in BikHeadsOut, and the bar patrons are swapped. On a fresh
 * start it also runs the move to the first alley way and then starts TalandraGoesToBar.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityOne_TalandrasTurn : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "TalandrasTurn";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;
        AO.Instance.SwitchPlayerControl("Bik");
        yield return null;
        AO.Instance.SwitchPlayerControlNoInterfaceChange("Talandra", true);

        yield return null;

        AO.WarpMoveGlobalPlayerCharacter(new Vector2(-3449f, -94f));
        AO.WarpMoveGlobalAICharacter("Bik", new Vector2(-3602f, -94f));

        AO.Instance.Face("Bik", AO.FacingDir.Right);
        AO.Instance.Face("Talandra", AO.FacingDir.Left);
        

        AO.WarpMoveGlobalAICharacter("Ammut", new Vector2(-6926f, -120f));
        GameObject.Find("Ammut").transform.localEulerAngles = new Vector3(90, 0f, 0f);
        AO.Instance.Face("Ammut", AO.FacingDir.Right);


        AO.WarpMoveGlobalAICharacter("SetThug", new Vector2(-10075f, 55f));
        AO.WarpMoveGlobalAICharacter("SetThug2", new Vector2(-9973f, 55f));
        AO.Instance.Face("SetThug", AO.FacingDir.Bottom);
        AO.Instance.Face("SetThug2", AO.FacingDir.Bottom);

        AO.TurnOnTriggerCollider("BarAlienLeft");
        AO.TurnOffSpriteAndCollider("BarCustomer");

        if (!SaveSystemV1.Instance.saveLoaded)
        {
            // ImplementState does not end until this area move has finished.
            yield return StartCoroutine(GameObject.Find("MoveToFirstAlleyWay").GetComponent<TriggerMoveToNewArea>().MoveToArea(false));
        }

    }

    public override void AfterStateLoad()
    {
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            SequenceController.Instance.StartSequence("TalandraGoesToBar");
        }
        // Runs after a save load as well, so Talandra is the controlled character in both cases.
        AO.Instance.SwitchPlayerControlNoInterfaceChange("Talandra", true);
    }
}
