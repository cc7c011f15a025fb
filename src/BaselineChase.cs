/*
 * Each LateUpdate, sets this object's y from its own height on screen, measured through the
 * Camera2d camera found at start.
 */
using UnityEngine;

public class BaselineChase : MonoBehaviour 
{
	float temp1;
	Transform trans;
    Camera cam;

	void Start() 
    {
		//find camera2d
        cam  = GameObject.Find("Camera2d").camera;

        //cache transform
        trans = GetComponent<Transform>();
	}

	void LateUpdate() 
	{
		UpdatePosition();
	}
    
	void UpdatePosition()
	{
        Vector3 screenPos = cam.WorldToScreenPoint(trans.position);

        temp1 = screenPos.y/Screen.height;
        float raw = 5f-temp1;

        // True only while temp1 is at least 0 and under 4.9, so positions below the screen bottom
        // are left alone.
        if(raw <= 5f && raw > 0.1f)
        {
            // Example: halfway up the screen temp1 is 0.5, scaled is 50.5 and y becomes 49.5;
            // temp1 from 0 to 1 maps y from 99 to 0.
            float scaled = temp1 * 99f / 1f + 1f;
            trans.position = new Vector3(trans.position.x,100f-scaled,trans.position.z);
        }
	}
}
