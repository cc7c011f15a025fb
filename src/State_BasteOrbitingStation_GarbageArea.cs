/*
 * Garbage area state that allows saving, sets camera limits and warps the player. When the player
 * is not Bik, Bik is also placed beside the player. After a frame both face down, and Baste is
 * moved to x 900. The garbage intro runs only on a fresh start whose intro flag is not yet set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_GarbageArea : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "GarbageArea";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {
        yield return null;

        AO.Instance.SetNewCameraFollowConstraints(2662f, 1729f, -398f, -764f, true);
        
		if(AO.player.name=="Bik")
		{
        	AO.WarpMoveGlobalPlayerCharacter(new Vector2(1843f,-627f));
		}
		else
		{
         	AO.WarpMoveGlobalPlayerCharacter(new Vector2(1869f,-627f));
			AO.WarpMoveGlobalAICharacter("Bik", new Vector2(1814f,-627f));
		}

        yield return null;
		AO.Instance.Face(AO.player.name,AO.FacingDir.Bottom);
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);



        Transform baste = GameObject.Find("Baste").transform;
        baste.transform.position = new Vector3(900, baste.position.y, baste.position.z);

        // The flag is set before the sequence starts, and that is what stops the intro from
        // running again on later entries.
        if (!SaveSystemV1.Instance.saveLoaded && !ObjectstatesBasteOrbitingStation.Instance.garbageAreaIntroHasRun)
        {

            ObjectstatesBasteOrbitingStation.Instance.garbageAreaIntroHasRun=true;
            
            SequenceController.Instance.StartSequence("GarbageAreaIntro");

        }


            

    }




}
