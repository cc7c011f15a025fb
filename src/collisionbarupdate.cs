/*
 * Runs the collision-speed bar and the approach checks against the UFO each frame. It asks the
 * controller to refresh tmpcolspd and sets the bar's local y to it, so a speed of 15 puts the bar
 * at y 15. It then compares that speed and the UFO distance against fixed bands. Inside a band, a
 * blinking "Slow Down!" text and a repeating beep start. Close enough and slow enough with the
 * docking position locked, docking starts. Fuel above 35.5 triggers the out-of-fuel sequence, and
 * meeting the ship too fast or unlocked triggers an explosion.
 */
using UnityEngine;
using System.Collections;

public class collisionbarupdate : MonoBehaviour
{
    ThirdPersonBriberioController briberio;
    bool colwarntrig;
    exSpriteFont collisionimmanent;
    MoveUfo ufodistance;
    DetectionController detectioncontroller;
	bool blinktrig = true;
    private Transform trans;
    private bool outoffueltrig;
    bool cancelWait;
    float endTime;

   

   

    // Use this for initialization
    void Start()
    {
        ufodistance = GameObject.Find("UFO").GetComponent<MoveUfo>();
        briberio = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
        collisionimmanent = GameObject.Find("CollisionWarning").GetComponent<exSpriteFont>();
        detectioncontroller = GameObject.Find("DetectionController").GetComponent<DetectionController>();
        trans = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        briberio.Collisionbarupdate();

        trans.localPosition = new Vector3(trans.localPosition.x, briberio.tmpcolspd, trans.localPosition.z);

        // The first band needs the ship to be intersecting and the UFO within 10000 units; the
        // second drops the intersecting test but needs the UFO within 4000.
        if (briberio.tmpcolspd > 23.0f && briberio.intersectingship && ufodistance.distance < 10000.0f)
        {
            colwarntrig = true;
			// blinktrig lets the two coroutines start only once per warning spell; it is set again
			// only when the speed leaves both bands.
			if (blinktrig) {
				blinktrig = false;
				StartCoroutine(collisionwarning());
                StartCoroutine(CollisionBeeping());
			}
        }
        else if (briberio.tmpcolspd > 10.0f && briberio.tmpcolspd < 23.0f && ufodistance.distance < 4000.0f)
        {
            colwarntrig = true;
			if (blinktrig) {
				blinktrig = false;
				StartCoroutine(collisionwarning());
                StartCoroutine(CollisionBeeping());
			}
        }
        else
        {
            // This also covers the edges: at exactly 23 or exactly 10, neither band matches, and
            // the warning stops. cancelWait cuts short the blink pause currently running.
            cancelWait = true;
            colwarntrig = false;
			blinktrig = true;
        }

        if (briberio.tmpcolspd <= 10.0f && ufodistance.distance < 900.0f && briberio.dockingposlocked)
        {
            print("docking initiated");
            // Nothing here stops EngageDocking from starting again on every frame the condition
            // holds.
            StartCoroutine(detectioncontroller.EngageDocking());
        }
        if (briberio.fuellevel > 35.5f)
        {
            print("Out of Fuel");
            StartCoroutine(outoffuel());
        }
        // The two crash checks are independent, so one frame can call BriberioExplosion twice.
        if (!briberio.dockingposlocked && briberio.intersectingship && ufodistance.distance < 900.0f)
        {
            print("CRASH!");
            briberio.BriberioExplosion();
        }
        if (briberio.tmpcolspd > 10.0f && briberio.intersectingship && ufodistance.distance < 900.0f)
        {
            print("CRASH!");
            briberio.BriberioExplosion();
        }
    }

    IEnumerator outoffuel()
    {
        // outoffueltrig is never reset here, so the announcement plays once for the life of this
        // component.
        if (!outoffueltrig)
        {
            outoffueltrig = true;
            briberio.outoffuel = true;
            yield return StartCoroutine(detectioncontroller.Speak("outoffuel"));

            yield return AO.Instance.Wait(2f);
        }
    }

    IEnumerator collisionwarning()
    {
        while (colwarntrig)
        {
            collisionimmanent.text = "Slow Down!";
            // Uses the local Wait, which ends early once cancelWait is set, so the text clears
            // soon after speed drops.
            yield return Wait(1.0f);
            collisionimmanent.text = string.Empty;
            yield return Wait(0.4f);
        }
    }

    IEnumerator CollisionBeeping()
    {
        // The clip is loaded once per warning spell, and then a beep plays every 0.2 s until
        // colwarntrig is cleared.
        AudioClip beep = Resources.Load("asteroids/audio/warningBeep") as AudioClip;
        while (colwarntrig)
        {
            AudioSource.PlayClipAtPoint(beep, trans.position, 0.5f);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// A wait that polls each frame. It resets cancelWait on entry, so only a cancel made during
    /// this wait ends it early.
    /// </summary>
    IEnumerator Wait(float waitTime)
    {
        cancelWait = false;
        endTime = Time.time + waitTime;

        while (Time.time < endTime && !cancelWait)
        {
            yield return null;
        }
    }
}
