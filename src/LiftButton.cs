/*
 * Runs the crane's panel buttons, whose GameObject names choose PickUp, Release or close. Startup
 * runs on Start and on each NewControlTarget event while the button is enabled, finding the parent
 * directionalMasterControl and the detection collider of the object it controls. PickUp lifts the
 * collider's target under that collider, and Release lowers it back under its old parent and may
 * start CrushBik. The held object is static, shared across buttons, and is written and read
 * through the early save hooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LiftButton : MonoBehaviour
{	
	UnityEngine.Color32 regularColor;
    UnityEngine.Color32 hoverColor;
    SpriteFontTranslator spFont;
	
	directionalMasterControl masterCon;
	ObjectDetectionCollider detectionCol;
	
	/// <summary>
	/// For both sequence fields, an empty value or "none" in any letter case means no sequence is
	/// started.
	/// </summary>
	public string closeSequence = "none";
	public string PickUpSeq = "none";
	
	/// <summary>
	/// Static, so every button on the crane shares the object being held and Release can drop what
	/// PickUp lifted back under its old parent.
	/// </summary>
	static Transform haveObject = null;
	static Transform oldParent = null;
	
	static Dictionary<string, int> bsq;
	
	/// <summary>
	/// Pairs an object name with a sequence. When PickUp finds the targeted object's name in
	/// seqList, it starts that sequence instead of lifting the object.
	/// </summary>
	[System.Serializable]
	public class ObjSeqCall
	{
		public string ObjName;
		public string SeqToCall;
	}
	
	public List<ObjSeqCall> seqList = new List<ObjSeqCall>();
	
	void OnEnable()
    {
        directionalMasterControl.NewControlTarget += Startup;
		SaveSystemV1.SaveEarly += Save;
		SaveSystemV1.LoadEarly += Restore;
    }
	
	void OnDisable()
    {
        directionalMasterControl.NewControlTarget -= Startup;
		SaveSystemV1.SaveEarly -= Save;
		SaveSystemV1.LoadEarly -= Restore;
    }
	
	/// <summary>
	/// haveObject is static, so on a fresh start without a loaded save, any object left over from
	/// earlier use of the class is forgotten.
	/// </summary>
	public void Start()
	{
		Startup();
		
		if(!SaveSystemV1.Instance.saveLoaded)
			haveObject = null;
	}

    void Startup()
    {
        regularColor = (Color32)UnityEngine.Color.red;
        hoverColor = (Color32)UnityEngine.Color.white;
        spFont = this.GetComponent<SpriteFontTranslator>();
        spFont.color = regularColor;
		masterCon = this.transform.parent.GetComponent<directionalMasterControl>();
		
		// The Mag Lifter uses its DetectionArea child. Any other controlled object needs a
		// DetectionAreaDozer child, or Find returns null and the GetComponent call throws.
		if(masterCon.objectToControl.name == "Mag Lifter")
			detectionCol = masterCon.objectToControl.transform.Find("DetectionArea").GetComponent<ObjectDetectionCollider>();
		else
			detectionCol = masterCon.objectToControl.transform.Find("DetectionAreaDozer").GetComponent<ObjectDetectionCollider>();
		
    }
	
	public static void ClearHaveObject()
	{
		haveObject = null;
	}
		
    public void OnInputDown()
    {
        switch (this.name)
        {
            case "PickUp":
				StartCoroutine(PickUp());
                break;
			case "Release":
				StartCoroutine(Release());
			break;
			case "close":
				StartCoroutine(Close());
			break;
        }
    }
	
	/// <summary>
	/// Closes the zoomed panel, restores walking and sets the camera target to the player one frame
	/// after follow is disabled. It awaits a 2-second camera return before clearing the wait icon,
	/// starting closeSequence and allowing saves again.
	/// </summary>
	public IEnumerator Close()
	{
		AO.MouseWaitIcon(true);
		StartCoroutine(this.transform.parent.parent.gameObject.GetComponent<ZoomedInteractionToggle>().Off());
		AO.Instance.EnablePlayerCharacterWalking();
		AO.Instance.DisableCameraFollow();
		yield return null;
		Camera.main.GetComponent<CameraFollowGeneric>().target = AO.player.transform;
		yield return StartCoroutine(AO.Instance.ReturnCameraToFollowTarget(2f));

		if(!SequenceController.Instance.sequenceRunning)
			AO.MouseWaitIcon(false);

		if(closeSequence != string.Empty && closeSequence.ToLower() != "none")
			SequenceController.Instance.StartSequence(closeSequence);
		
		SaveSystemV1.Instance.SetAllowSaving(true);
		AO.TurnOffTriggerCollider("MetalBoxCrushDetect,MaintanenceBotCrushDetect");
	}
	
	/// <summary>
	/// Waits a frame, then stops if the detection area holds nothing. A name listed in seqList
	/// starts its sequence and returns without lifting, so only unlisted objects reach
	/// PickUpPartTwo.
	/// </summary>
	IEnumerator PickUp()
	{
		yield return null;

		if(detectionCol.objectInTarget == null)
			yield break;
		
		//check to see if this object needs to run a sequence
		if(seqList.Count > 0)
		{
			foreach(ObjSeqCall os in seqList)
			{
				if(detectionCol.objectInTarget.name == os.ObjName)
				{
					SequenceController.Instance.StartSequence(os.SeqToCall);
					yield break;
				}
			}
		}

        yield return StartCoroutine(PickUpPartTwo());
	}

    /// <summary>
    /// Records the object and its old parent, then reparents the object to the detection collider
    /// so it moves with the crane. It is tweened over 2 seconds to 0.01 below the Magnet, or below
    /// the controlled object when no Magnet is set. Its collider stays off while held, and the
    /// 2.1-second wait outlasts the tween before objectInTarget is cleared.
    /// </summary>
    public IEnumerator PickUpPartTwo()
    {
        AO.PlayAudioClip("Sounds/BasteOrbitingStation/PickUpMetalBoxLifter");	
        haveObject = detectionCol.objectInTarget.transform;
        AO.MouseWaitIcon(true);
        Vector3 objTrans = masterCon.objectToControl.transform.position;
        oldParent = detectionCol.objectInTarget.transform.parent;
        detectionCol.objectInTarget.transform.parent = detectionCol.transform;
        detectionCol.objectInTarget.GetComponent<Baseline>().enabled = false;

        if (masterCon.Magnet == null)
        {
            iTween.MoveTo(detectionCol.objectInTarget, new Vector3(objTrans.x, objTrans.y - 0.01f, objTrans.z), 2);
        }
        else
        {
            iTween.MoveTo(detectionCol.objectInTarget, new Vector3(masterCon.Magnet.position.x, masterCon.Magnet.position.y - 0.01f, masterCon.Magnet.position.z), 2.0f);
        }

        detectionCol.objectInTarget.collider.enabled = false;
        yield return new WaitForSeconds(2.1f);
        detectionCol.objectInTarget = null;

        if (!SequenceController.Instance.sequenceRunning)
            AO.MouseWaitIcon(false);

        if(this.PickUpSeq != string.Empty && this.PickUpSeq.ToLower() != "none")
        {
            SequenceController.Instance.StartSequence(this.PickUpSeq);
        }
    }
	
	/// <summary>
	/// Does nothing when no object is held. Otherwise the object gets its collider back and is
	/// tweened over 2 seconds to the DetectionArea position. After 2.1 seconds it returns to
	/// objectInTarget and to its old parent, and haveObject is cleared.
	/// </summary>
	IEnumerator Release()
	{
        if (haveObject != null)
        {			
            AO.MouseWaitIcon(true);
            Transform detectArea = masterCon.objectToControl.transform.Find("DetectionArea").transform;
            detectArea.GetComponent<Baseline>().enabled = true;
            Vector3 objTrans = detectArea.position;
            haveObject.collider.enabled = true;
            iTween.MoveTo(haveObject.gameObject, objTrans, 2);
            AO.PlayAudioClip("Sounds/BasteOrbitingStation/DropLifter");
			yield return new WaitForSeconds(2.1f);
			haveObject.GetComponent<Baseline>().enabled = true;
			detectionCol.objectInTarget = haveObject.gameObject;
			haveObject = null;
			detectionCol.objectInTarget.transform.parent = oldParent;
			
			if(!SequenceController.Instance.sequenceRunning)
				AO.MouseWaitIcon(false);
			
			detectArea.GetComponent<Baseline>().enabled = false;
            
            Vector3 bikPos = AO.player.transform.position;
            Vector3 liftShadow = GameObject.Find("Mag Lifter/Shadow").transform.position;

            bool crush = false;

            // A crush needs the lift shadow strictly within 10 units of the player on both x and
            // z. For example, with the player at (100, y, 50), a shadow at (108, y, 39) fails on
            // z, because 39 is not above 40.
            if (liftShadow.z > (bikPos.z - 10f) && 
                liftShadow.z < (bikPos.z + 10f) &&
                liftShadow.x > (bikPos.x - 10f) &&
                liftShadow.x < (bikPos.x + 10f))
            {
                crush = true;
            }

            if (crush == true)
            {
                SequenceController.Instance.StartSequence("CrushBik");
            }

		}
	}
	
	void OnInputEnter()
    {
        spFont.color = hoverColor;
	}  
	
	/// <summary>
	/// On mobile the idle colour returns on release; elsewhere only OnInputExit restores it.
	/// </summary>
	void OnInputUp()
    {
        if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
        {
            spFont.color = regularColor;
        }
    }
	
	void OnInputExit()
    {
        spFont.color = regularColor;
    }
	
	/// <summary>
	/// Keys carry this button's GameObject name, so each button writes its own copy of the shared
	/// static state. The held object's parent position is stored as DetecAreaPos for lateRestore to
	/// put back.
	/// </summary>
	void Save()
	{
		if(oldParent != null)
			ES2.Save<string>(oldParent.name, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "oldParent");
		
		if(haveObject != null)
		{
			ES2.Save<string>(haveObject.name, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "haveObject");
			ES2.Save<Vector3>(haveObject.transform.position, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "haveObjPos");
			ES2.Save<Vector3>(haveObject.transform.parent.position, SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "DetecAreaPos");
		}
	}
	
	/// <summary>
	/// Objects are found again by their saved names, so a name missing from the scene makes Find
	/// return null and the .transform access throw. A restored held object goes back under the
	/// detection collider with its collider off, and lateRestore sets its positions half a second
	/// later.
	/// </summary>
	void Restore()
	{
		if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "haveObject"))
		{
			string objName = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "haveObject");
			haveObject = GameObject.Find(objName).transform;
		}
		
		if(ES2.Exists(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "oldParent"))
		{
			string objName2 = ES2.Load<string>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "oldParent");
			oldParent = GameObject.Find(objName2).transform;
		}
		
		if(haveObject != null)
		{
			haveObject.parent = this.detectionCol.transform;
			
			if(haveObject.GetComponent<Baseline>())
				haveObject.GetComponent<Baseline>().enabled = false;
			
			haveObject.collider.enabled = false;
			StartCoroutine(lateRestore());
		}
		
		// Puts DetectionArea back at a fixed local position on every restore, whether or not an
		// object was held.
		GameObject.Find("DetectionArea").transform.localPosition = new Vector3(0f, -99.72883f, 15.41457f);
	}
	
	/// <summary>
	/// The parent's position is applied before the object's own, so the object ends at its saved
	/// world position.
	/// </summary>
	IEnumerator lateRestore()
	{
		yield return new WaitForSeconds(.5f);
		
		if(haveObject != null)
		{
			Vector3 pos = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "DetecAreaPos");
			haveObject.parent.transform.position = pos;
			
			pos = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile + "?tag=" + this.gameObject.name + "haveObjPos");
			haveObject.transform.position = pos;
		}
	}
}
