/*
 * Chase scene state that allows saving and stops the camera following. It warps the camera to a
 * fixed spot at far zoom, turns off Baste's parallax and warps Baste. It then starts the chase
 * background scroll, stops player walking and starts random spawning on the wall object spawner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class State_BasteOrbitingStation_ChaseScene : DefaultSceneStateClass
{
    public override void SetupState()
    {
        stateName = "ChaseScene";
		SaveSystemV1.Instance.SetAllowSaving(true);
    }

    public override IEnumerator ImplementState()
    {

        yield return null;
        AO.Instance.DisableCameraFollow();
        AO.WarpMoveGlobal("Main Camera", new Vector3(1957, Camera.main.transform.position.y, 841));
        CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.far);
		
		
        GameObject.Find("Baste").GetComponent<ParalaxScript>().enabled = false;

        yield return null;
        AO.WarpMoveGlobal("Baste", new Vector3(1668f, -10, 559f));

        GameObject.Find("ChaseBack").GetComponent<ScrollRepeatingObject>().MoveTo();
        

        AO.Instance.DisablePlayerCharacterWalking();


        // The table goes to StartRandomSpawning as built. It is the same wall spawner table used
        // when the chase sequence exits, with values 55+35+25+5 = 120.
        Dictionary<float, int> dic = new Dictionary<float, int>();
        dic[3] = 55;
        dic[4] = 35;
        dic[8] = 25;
        dic[1] = 5;
        GameObject.Find("WallObjectSpawner").GetComponent<ChaseSpawner>().StartRandomSpawning(dic); 

    }




}
