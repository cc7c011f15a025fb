/*
 * At start, switches the shared scene objects to space mode: layer-select touch on Pointer with a
 * far clip of 2000, two Camera2d behaviours off, spaceScene set, saving blocked, and the Ammut
 * colours applied.
 */
using UnityEngine;

public class SetUpSpaceScene : MonoBehaviour {
	void Start () {
		GameObject pointer = GameObject.Find("Pointer");
		pointer.GetComponent<TouchInteractionWithLayerSelect>().enabled = true;
		pointer.camera.farClipPlane = 2000;

		GameObject cam2d = GameObject.Find("Camera2d");
		cam2d.GetComponent<testTouch>().enabled = false;
		cam2d.GetComponent<TargetMoverForAIFollow>().enabled = false;

		GameObject.Find("Control Center").GetComponent<GameManager>().spaceScene = true;
		SaveSystemV1.Instance.allowSaving = false;
		AO.Instance.ChangeColors("Ammut");
	}
}
