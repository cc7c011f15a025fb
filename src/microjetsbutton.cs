/*
 * A hold-to-fire micro-jet button. A press starts the thruster hiss unless fuel is out; while
 * held, Update calls microjets each frame with "accel" or "decel", chosen by the GameObject's
 * name.
 */
using UnityEngine;

public class microjetsbutton : MonoBehaviour
{
    ThirdPersonBriberioController controller;
    bool triggered;
    // Use this for initialization
    void Start ()
    {
        controller = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
	}
	
	// Update is called once per frame
	void Update () {

        if (triggered && gameObject.name == "MicroJetsAccel")
        {
            controller.microjets("accel");
        }
        if (triggered && gameObject.name == "MicroJetsBrake")
        {
            controller.microjets("decel");
        }
	}

    void OnInputDown()
    {
        // Fuel is checked only when pressed, so holding the button keeps firing after fuel runs
        // out.
        if (!controller.outoffuel)
        {
            triggered = true;
            StartCoroutine(controller.PlayMicroThrusterHiss());
        }
    }
    void OnInputUp()
    {
        triggered = false;
    }
}
