/*
 * A hold-to-use speed button. While it is pressed, Update calls speedup or speeddown every frame,
 * chosen by the GameObject's name, so the change per second follows the frame rate. Its
 * SpriteTranslator is enabled only while the button is held.
 */
using UnityEngine;

public class speedbutton : MonoBehaviour
{

    ThirdPersonBriberioController controller;
    SpriteTranslator sp;
    bool triggered;

	// Use this for initialization
	void Start ()
    {
        controller = GameObject.Find("BriberioExterior").GetComponent<ThirdPersonBriberioController>();
        sp = GetComponent<SpriteTranslator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(triggered && gameObject.name == "SpeedUp")
        {
            controller.speedup();
        }
        if (triggered && gameObject.name == "SpeedDown")
        {
            controller.speeddown();
        }
	}

    void OnInputDown()
    {
        triggered = true;
        sp.enabled = true;
        
    }
    void OnInputUp()
    {
        triggered = false;
        sp.enabled = false;
    }
}
