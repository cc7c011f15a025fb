/*
 * Two steps of a camera hand-off. movecam1 switches from the first exterior camera to the second,
 * plays the ship's "briberioasteroid2" animation and the second camera's default animation, then
 * destroys the first camera. movecam2, run as a coroutine, waits one second. It then removes the
 * SkipIntro label, stops and disables the second camera, starts the asteroid flight, plays the
 * MovingStars particles, clears playDetectTrig, and destroys that camera.
 */
using UnityEngine;
using System.Collections;

public class briberioshipfunctions : MonoBehaviour
{
    public void movecam1()
    {
        GameObject camref = GameObject.Find("ExteriorShipCamera");
        GameObject camref2 = GameObject.Find("ExteriorShipCamera2");
        camref.camera.enabled = false;
        camref2.camera.enabled = true;
        animation.Play("briberioasteroid2");
        camref2.animation.Play();
        // The camera is disabled first, so the view switches in the same frame the object is
        // removed.
        Destroy(camref);

    }

    public IEnumerator movecam2()
    {
        // Looked up before the wait, so the same object is handled after the one-second delay.
        GameObject cam2 = GameObject.Find("ExteriorShipCamera2");
        yield return new WaitForSeconds(1f);
        Destroy(GameObject.Find("SkipIntro"));
        cam2.animation.Stop();
        cam2.camera.enabled = false;
        AO.controlcenter.GetComponent<AsteroidFieldFunctions>().startasteroidflying();
        GameObject.Find("MovingStars").GetComponent<ParticleSystem>().Play();
        GetComponent<ThirdPersonBriberioController>().playDetectTrig = false;
        Destroy(cam2);
    }
}
