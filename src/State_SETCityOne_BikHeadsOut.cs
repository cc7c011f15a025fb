/*
 * Scene state that hands control to Bik and rebuilds the city for his part: starting inventory,
 * character positions, bar patrons, the empty hover car and the lit street lamps. ImplementState
 * sets this layout whether or not a save was loaded. AfterStateLoad adds music, rain, the opening
 * sequence and area limits only when saveLoaded is false.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityOne_BikHeadsOut : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "BikHeadsOut";
        SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;
        AO.Instance.SwitchPlayerControl(AO.Players.Bik);
        yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(0f));
        AO.Instance.DisableCameraLimit();

        // All starting items are passed in one comma-separated string.
        Inventory.Instance.addinvSTART("gameboy, toothbrush, bugspray, flashlight,unsharpknife");

        AO.TurnOffTriggerCollider("BarExitBlocker");

        AO.WarpMoveGlobalPlayerCharacter( new Vector2(-3602f, -94f));

        AO.Instance.Face("Bik", AO.FacingDir.Right);

        AO.WarpMoveGlobalAICharacter("Ammut", new Vector2(-6926f, -120f));
        GameObject.Find("Ammut").transform.localEulerAngles = new Vector3(90, 0f, 0f);
        AO.Instance.Face("Ammut", AO.FacingDir.Right);


        AO.WarpMoveGlobalAICharacter("SetThug", new Vector2(-10075f,  55f));
        AO.WarpMoveGlobalAICharacter("SetThug2", new Vector2(-9973f, 55f));
        AO.Instance.Face("SetThug", AO.FacingDir.Bottom);
        AO.Instance.Face("SetThug2", AO.FacingDir.Bottom);

        AO.TurnOnSpriteAndCollider("BarCustomer");
        AO.TurnOffSpriteAndCollider("BarAlienLeft");
        AO.TurnOffSpriteAndCollider("BarRobotStools");
        AO.TurnOffSpriteAndCollider("BarAlienRight");

        AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(-555f, -555f));

        AO.TurnOffSprite("HoverCar");
        AO.TurnOnSprite("HoverCarNoPeops");
        GameObject.Find("carSmoke").particleSystem.Play();

        AO.ChangeSprite(GameObject.Find("BackgroundImageThugRoom"), "thugRoomDarkBackground");
        AO.ChangeSprite(GameObject.Find("AlleyWayLamp"), "wallLamp");

        // Direct children named Darkness are groups, and their own children get their
        // SpriteTranslator enabled. Any other child gets its SpriteTranslator enabled and, if it
        // has an animation translator, plays streetlampAni.
        Transform streetLights = GameObject.Find("Lights/StreetLights").transform;

        foreach (Transform light in streetLights)
        {
            if (light.name == "Darkness")
            {
                foreach (Transform dark in light)
                {
                    if (dark.GetComponent<SpriteTranslator>())
                    {
                        dark.GetComponent<SpriteTranslator>().enabled = true;
                    }
                }
            }
            else
            {
                if (light.GetComponent<SpriteTranslator>())
                {
                    light.GetComponent<SpriteTranslator>().enabled = true;
                }

                if (light.GetComponent<SpriteAnimationTranslator>())
                {
                    light.GetComponent<SpriteAnimationTranslator>().PlayAnim("streetlampAni");
                }
            }
        }
        
    }

    public override void AfterStateLoad()
    {
        
        SaveSystemV1.Instance.SetAllowSaving(true);

        // The opening setup runs only without a loaded save. TalandraLeavesBik starts right after
        // the three-second fade-in begins, since the fade is not waited on.
        if (!SaveSystemV1.Instance.saveLoaded)
        {
            AO.Instance.ChangeBackgroundMusic("Music/SETCity1Explore");
            AO.TurnOnSpriteAndCollider("SecNote2");
            StartCoroutine(GameObject.Find("Sequences").GetComponent<StartRain>().startrainDirect());
            AO.Instance.FadeIn(3f);
            SequenceController.Instance.StartSequence("TalandraLeavesBik");
            // The department store and thug room exits are tied to the GetToBarFirst sequence
            // through TriggerMoveToNewArea.
            string[] moveToTriggers = {"MoveToDeptStore", "MoveToThugRoom" };
            TriggerMoveToNewArea.SetMoveToTriggersToOnlySequence("GetToBarFirst", moveToTriggers);
            GameObject.Find("MoveToTriggers").GetComponent<CamFollowLimits>().DirectlySetNewCameraContraints("FirstAlleyWay", true);
        }

    }
}
