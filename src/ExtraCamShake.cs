/*
 * Trigger that acts only in the DiscoverCropCircle state when Bik enters. It shakes the camera,
 * and calls StopPlayerCharacterMoving only if no sequence is running.
 */
using UnityEngine;

public class ExtraCamShake : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (SceneStatesController.currentState == "DiscoverCropCircle" && col.name == "Bik")
		{
            StartCoroutine(
                ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.CameraShake, 1));
            if (!SequenceController.Instance.sequenceRunning)
            {
                AO.Instance.StopPlayerCharacterMoving();
            }
        }
	}

}
