/*
 * Runs the sensor screen: on entry it rebuilds a button for each active target, slides the buttons
 * into view, starts the sweep graphics, noise particles and looping sweep sound, and shows the
 * back button. A button passes its shortname to Scan, which lights that target's blip, types its
 * description, stores its sequence as setDestFunc and may start its escFunc sequence. EndState
 * reverses the entry steps and turns off all target blips.
 */
using UnityEngine;

public class Computer_State_Sensors : Computer_State_DefaultClass
{
    /// <summary>
    /// Read only by Scan, to turn off the previous target's blip when a different target is
    /// scanned.
    /// </summary>
    private SensorTarget currentScan;
    private SensorTarget previousScan;

    public override void SetupState()
    {

    }
    public override void BeginState(string optionalInput)
    {
        // New buttons are instantiated every time this state begins. SetupButtons destroys the
        // previous set first, so entering the state again does not stack a second set.
        SetupButtons();
        ComputerSystemV2.Instance.ResetDestAndFunc();
        transform.Find("SensorButtons").localPosition -= new Vector3(1000f, 0f, 0f);
        sweepon(true);
        PlaySweepSound();
        GameObject.Find("BackFromPlanetReadout").GetComponent<ComputerSystemBackToSystemsListButton>().Show();
    }
    public override void EndState()
    {
        sweepon(false);
        transform.Find("SensorButtons").localPosition += new Vector3(1000f, 0f, 0f);
        StopSweepSound();
        StopAllCoroutines();
        GameObject.Find("BackFromPlanetReadout").GetComponent<ComputerSystemBackToSystemsListButton>().Hide();
        GameObject.Find("planetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
        GameObject.Find("addplanetdescriptive").GetComponent<exSpriteFont>().text = string.Empty;
        // Each target needs a scene object named "<longname> sensorblip", since each is looked up
        // here whether or not it was scanned.
        foreach (SensorTarget st in ComputerSystemV2.Instance.sensorTargets.Values)
        {
            GameObject.Find(st.longname + " sensorblip").GetComponent<SpriteTranslator>().enabled = false;
        }
    }

    /// <summary>
    /// Buttons stack downward 30 units apart from a start of 65, so the first lands at y 35, the
    /// second at 5, the third at -25; deactivated targets take no slot. Setup gets the shortname
    /// that Scan later matches, while the label shows the longname.
    /// </summary>
    void SetupButtons()
    {
        float starty = 65f;
        foreach (ComputerSensorTargetButton oldButton in transform.Find("SensorButtons").GetComponentsInChildren<ComputerSensorTargetButton>(true))
        {
            Destroy(oldButton.gameObject);
        }

        foreach (SensorTarget st in ComputerSystemV2.Instance.sensorTargets.Values)
        {
            bool isBlocked = false;
            foreach(string blocked in ComputerSystemV2.Instance.deactiveTargets){
				if(blocked == st.longname){
					isBlocked = true;
				}
			}
			if(isBlocked == false){
				GameObject newButton = Instantiate(Resources.Load("PreFabs/briberio/Computer/SensorTargetButtons")) as GameObject;
				newButton.GetComponent<ComputerSensorTargetButton>().SetupButton(st.shortname);
				newButton.transform.parent = transform.Find("SensorButtons");
				newButton.transform.localScale = Vector3.one;
				starty -= 30f;
	            newButton.transform.localPosition = new Vector3(107.402f, starty, -0.96f);
				newButton.transform.Find("label").GetComponent<exSpriteFont>().text = st.longname;
			}
        }
    }

    /// <summary>
    /// Finds the two sweep objects and the noise object by name on each call; switching off also
    /// clears live particles so none linger.
    /// </summary>
    void sweepon(bool on)
    {
        GameObject SwVer = GameObject.Find("SensorSweep");
        GameObject SwHor = GameObject.Find("SensorSweepHorz");
        GameObject nse = GameObject.Find("sensornoise");
        if (on)
        {
            nse.GetComponent<ParticleSystem>().Play();
            SwVer.GetComponent<SpriteTranslator>().enabled = true;
            SwHor.GetComponent<SpriteTranslator>().enabled = true;
            SwVer.animation.Play("sensorsweep");
            SwHor.animation.Play("sensorsweephorz");
        }
        else if (!on)
        {
            nse.GetComponent<ParticleSystem>().Stop();
            nse.GetComponent<ParticleSystem>().Clear();
            SwVer.GetComponent<SpriteTranslator>().enabled = false;
            SwHor.GetComponent<SpriteTranslator>().enabled = false;
            SwVer.animation.Stop();
            SwHor.animation.Stop();
        }
    }
    /// <summary>
    /// Called to display blip info on the little screen float. Takes name input as shortname to work with button sets
    /// </summary>
    public void Scan(string shortName)
    {
        // stop displaying info on any old scanner blips
        StopAllCoroutines();
        // play sound
        AO.PlayAudioClip("Sounds/radarhit");
        // Kept when no target has this shortname; if several share it, the last one enumerated
        // wins.
        SensorTarget currentTarget = new SensorTarget("error", "error", "error", "error", "error", "error");
        foreach (SensorTarget st in ComputerSystemV2.Instance.sensorTargets.Values)
        {
            if (shortName == st.shortname)
            {
                currentTarget = st;
            }
        }
        previousScan = currentScan;
        currentScan = currentTarget;
        // The old blip goes off only when a different target is chosen, so rescanning the same
        // target leaves it lit.
        if (previousScan != null)
            if (previousScan != currentTarget)
            {
                GameObject.Find(previousScan.longname + " sensorblip").GetComponent<SpriteTranslator>().enabled = false;
            }
        GameObject.Find(currentTarget.longname + " sensorblip").GetComponent<SpriteTranslator>().enabled = true;
        
        // Together with StopAllCoroutines above, this stops the earlier description so the new one
        // types into an empty box.
        ComputerSystemV2.Instance.ClearText("addplanetdescriptive");
        StartCoroutine(ComputerSystemV2.Instance.TypeText(currentTarget.bottext, "addplanetdescriptive"));
        ComputerSystemV2.Instance.setDestFunc = currentTarget.func;

        // Any value other than "none" starts its sequence immediately, during the scan.
        if(currentTarget.escFunc != "none")
        {
            SequenceController.Instance.StartSequence(currentTarget.escFunc);
        }
    }
    
    /// <summary>
    /// Loops the sweep clip at 0.1 volume and schedules StopSweepSound after 10.756 s, so the loop
    /// plays for a fixed time.
    /// </summary>
    private void PlaySweepSound()
    {
        AudioClip sensorLoopPlayback = Resources.Load("Sounds/sweep1") as AudioClip;
        audio.clip = sensorLoopPlayback;
        audio.volume = 0.1f;
        audio.loop = true;
        audio.Play();
        Invoke("StopSweepSound", 10.756f); //Stop looping sweep so there are no popping sounds in the sweep...
    }

    /// <summary>
    /// Resets the AudioSource to no clip, no loop and full volume.
    /// </summary>
    private void StopSweepSound()
    {
        audio.Stop();
        audio.loop = false;
        audio.volume = 1.0f;
        audio.clip = null;
    }
}
