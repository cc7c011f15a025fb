/*
 * Fire loads the beam prefab, spawns it at this position and runs its Rotate coroutine against
 * AO.player.
 */
using UnityEngine;

public class ProbeStunBeam : MonoBehaviour {

	GameObject beam;

	void Fire(){
		beam = Resources.Load("PreFabs/UFOInternal/ProbeBeam") as GameObject;
		GameObject running = Instantiate(beam, transform.position, beam.transform.rotation) as GameObject;
		StartCoroutine(running.GetComponent<ProbestunBeamPreFab>().Rotate(AO.player));
	}

}
