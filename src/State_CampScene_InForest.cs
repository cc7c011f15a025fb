/*
 * Forest state. Outside dev mode it destroys the SkipOpening object, then it turns camera follow
 * back on and stops the animation of the main camera cached in SetupState.
 */
using System.Collections;
using UnityEngine;
public class State_CampScene_InForest : DefaultSceneStateClass
{
    private GameObject mainCam;

    public override void SetupState()
    {
        stateName = "InForest";
        mainCam = GameObject.Find("Main Camera");

    }

    public override IEnumerator ImplementState()
    {

        if (!GlobalVariablesHolder.devMode)
            Object.Destroy(GameObject.Find("SkipOpening"));

        AO.Instance.EnableCameraFollow();

        mainCam.animation.Stop();

        yield return null;
    }
}
