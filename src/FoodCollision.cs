/*
 * Reacts to a thrown food object entering a trigger, branching on the other collider's name. On
 * ForceField1 it sets FoodDispenser's objectState to 1, plays a blip and a spark prefab, and
 * starts AliensBringInAmmut only in state HoldingCell1, otherwise calling MouseWaitIcon(false); it
 * then destroys itself at once. On HoldingCellForeFieldControl it acts according to the scene
 * state and lingers 5 seconds; any other name just calls MouseWaitIcon(false).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FoodCollision : MonoBehaviour {
    static Dictionary<string,int> btx;
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which allows the 5-second wait
	/// below.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider obj) {
		switch(obj.name) {
			case "ForceField1":
				print ("hit forcefield");
				GameObject.Find("FoodDispenser").GetComponent<Interactor>().objectState = 1;
				GameObject sparks = Resources.Load("PreFabs/UFOInternal/electrifyWithAutoDestruct") as GameObject;
				AudioClip blip = Resources.Load("Sounds/blip3short") as AudioClip;
				AudioSource.PlayClipAtPoint(blip, Vector3.zero, 1f);
				Instantiate(sparks, transform.position, sparks.transform.rotation);
                if (SceneStatesController.Instance.GetState () == "HoldingCell1")
                    SequenceController.Instance.StartSequence("AliensBringInAmmut");
                else
                    AO.MouseWaitIcon(false);

				Destroy(gameObject);
				break;
			case "HoldingCellForeFieldControl":
				print ("Hit control unit");
				if (SceneStatesController.Instance.GetState () == "HoldingCell3") {
					GameObject.Find("FoodDispenser").GetComponent<Interactor>().objectState = 1;
					GameObject sparks1 = Resources.Load("PreFabs/UFOInternal/electrifyWithAutoDestruct") as GameObject;
					AudioClip blip1 = Resources.Load("Sounds/blip3short") as AudioClip;
					AudioSource.PlayClipAtPoint(blip1, Vector3.zero, 1f);
					Instantiate(sparks1, transform.position, sparks1.transform.rotation);
					// The coroutine is started on the UFOInternalFunctions component, so it
					// belongs to that object and keeps running after this food is destroyed; the
					// control is then set to state 2.
					AO.controlcenter.GetComponent<UFOInternalFunctions>().StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().BikSuccessfulForceFieldDeactivate());
					AO.SetObjectState("HoldingCellForeFieldControl",2);
				} else if (SceneStatesController.Instance.GetState () == "HoldingCell5") {
					GameObject.Find("FoodDispenser").GetComponent<Interactor>().objectState = 3;
					AO.controlcenter.GetComponent<UFOInternalFunctions>().StartCoroutine(AO.controlcenter.GetComponent<UFOInternalFunctions>().ThrowFoodAtConsoleState5());
				}
				// Stopping the SpriteTranslator and disabling the collider keeps the food still
				// and prevents further trigger hits during the 5-second delay.
				GetComponent<SpriteTranslator>().enabled = false;
				collider.enabled = false;
				yield return new WaitForSeconds(5);
				Destroy(gameObject);
				break;
			default:
			AO.MouseWaitIcon(false);
			break;
		}
	}
}
