/*
 * Places this object's collider at the world point under the on-screen joystick's centre, 10 units
 * in front of the Pointer camera.
 */
using UnityEngine;

public class JoystiqBlockerDetect : MonoBehaviour
{

    private Camera cam;
    private GUITexture gui;

	// Use this for initialization
	void Start ()
    {
        gui = GameObject.Find("Single Joystick").GetComponent<GUITexture>();
        cam = GameObject.Find("Pointer").camera;
	}

    public void setupBlocker()
    {
        // Depends on Start having found both objects first.
        GetComponent<BoxCollider>().enabled = true;
        transform.position = cam.ScreenToWorldPoint(new Vector3(gui.pixelInset.center.x, gui.pixelInset.center.y, 10));
    }

}
