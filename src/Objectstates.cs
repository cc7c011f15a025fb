/*
 * Camp progress flags shared through a single static Instance. While enabled, the component
 * registers Save and Restore with SaveSystemV1's SaveEarly and LoadEarly events. Each field is
 * stored under an ES2 tag built from the save file, this object's name and the field name. After a
 * restore it replays side effects: the fog plays if FogStarted is set, and if incamp is set the
 * camera is warped to the camp view once loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Objectstates : MonoBehaviour {
	public bool readytosleep;
    public bool FogStarted;
	public int stick = 1;
	public int mallowsState = 1;
	public int flashlight = 1;
	public int flashlightnobattery = 1;
	public int dog = 1;
	public int raccooncampsitetrigger = 1;
	public int tentstate = 1;
	public bool incamp = true;
	
	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so Instance is null whenever no Objectstates is
	/// enabled.
	/// </summary>
	private static Objectstates instance = null;

    public static Objectstates Instance {
        get { return instance; }
    }
	
	void OnEnable()
	{
		instance = this;
		// Subscribing here and unsubscribing in OnDisable means a disabled object takes no part in
		// save or load.
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
	}
	
	void OnDisable()
	{
		instance = null;
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
	}

	void Save()
	{
		// A key is the save file plus "?tag=" plus the object name plus the field name. An object
		// named States gives the tag Statesstick, so renaming the GameObject changes every key.
		ES2.Save(stick, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "stick");
		ES2.Save(mallowsState, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "mallowsState");
		ES2.Save(flashlight, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "flashlight");
		ES2.Save(flashlightnobattery, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "flashlightnobattery");
		ES2.Save(dog, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "dog");
		ES2.Save(raccooncampsitetrigger, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "raccooncampsitetrigger");
		ES2.Save(tentstate, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "tentstate");
		ES2.Save(readytosleep, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "readytosleep");
		ES2.Save(incamp, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "incamp");
        ES2.Save(FogStarted, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "FogStarted");
	}
	void Restore()
	{
		// Every field except FogStarted loads without an ES2.Exists check. Only FogStarted keeps
		// its current value when its tag is absent.
		stick = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "stick");
		mallowsState = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "mallowsState");
		flashlight = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "flashlight");
		flashlightnobattery = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "flashlightnobattery");
		dog = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "dog");
		raccooncampsitetrigger = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "raccooncampsitetrigger");
		tentstate = ES2.Load<int>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "tentstate");
		readytosleep = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "readytosleep");
		incamp = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "incamp");
        if (ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "FogStarted"))
        {
            FogStarted = ES2.Load<bool>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "FogStarted");
        }
        // Uses whatever value FogStarted now holds, whether it was just loaded or left from
        // before.
        if (FogStarted == true)
        {
            GameObject.Find("Fog").particleSystem.Play();
        }

        if (incamp == true)
        {
            // The camera coroutine starts only when incamp is true, and it checks incamp again
            // after its wait.
            StartCoroutine(waitForLoad());
        }
	}//restore

    private IEnumerator waitForLoad()
    {
        // Polls once per frame until SaveSystemV1.saveLoaded is true.
        while (!SaveSystemV1.Instance.saveLoaded)
        {
            yield return null;
        }
        
        // incamp may have changed during the wait, so it is checked again here.
        if (incamp == false)
        {
            yield break;
        }
        
        CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
        yield return null;//pause to let some functions update

        // For example, a view spanning 100 in z gives -185 + 50 = -135 for the camera's z.
        float camBot = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 0f, AO.camera2d.nearClipPlane)).z;
        float camTop = AO.camera2d.ViewportToWorldPoint(new Vector3(0f, 1f, AO.camera2d.nearClipPlane)).z;

        //note -185 is the backstop for the camera in the camp.  its offsets based on the distance camera is from its backstop
        float camZposInCamp = -185f + ((camTop - camBot) / 2);
        // Warps to x 724 and y 387.89 at the computed z, the same x and z formula ExitCampSite
        // uses when moving the camera into camp.
        AO.WarpMoveGlobal("Main Camera", new Vector3(724f, 387.89f, camZposInCamp));
        
       
       
    }


}
