/*
 * Sets the fuel bar's local x to the controller's fuel level each frame and blinks the FuelText
 * label while that level is above 20. A level of 25 starts the blinking once; dropping below 20
 * clears the flag, and the loop then hides the text.
 */
using UnityEngine;
using System.Collections;

public class fuelbarupdate : MonoBehaviour
{
    ThirdPersonBriberioController briberio;
    bool fuelwarntrig;
    exSpriteFont fuelwarntext;
    Transform trans;
	// Use this for initialization
	void Start ()
    {
        briberio = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
        fuelwarntext = (GameObject.Find("FuelText")).GetComponent<exSpriteFont>();
        trans = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
        trans.localPosition = new Vector3(briberio.fuellevel, trans.localPosition.y, trans.localPosition.z);

        // At exactly 20, neither branch runs, so the warning neither starts nor stops.
        if (briberio.fuellevel > 20.0f && !fuelwarntrig)
        {
            fuelwarntrig = true;
            StartCoroutine(fuelwarning());
        }
        if(briberio.fuellevel < 20.0f)
        {
            fuelwarntrig = false;
        }
	}

   IEnumerator fuelwarning()
    {
        // The flag is checked only at the top of each 1.4 s cycle, so the text can stay on for up
        // to 1.4 s after fuel drops below 20.
        while (fuelwarntrig)
        {
            fuelwarntext.enabled = true;
            yield return new WaitForSeconds(1.0f);
            fuelwarntext.enabled = false;
            yield return new WaitForSeconds(0.4f);
            fuelwarntext.enabled = true;
        }
        fuelwarntext.enabled = false;
    }
}
