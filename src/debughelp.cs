/*
 * At start, writes the screen resolution, the window size and FrontCam2's field of view into this
 * object's text label, one per line.
 */
using UnityEngine;

public class debughelp : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		string txt;
		txt = Screen.currentResolution.width.ToString() + "x" + Screen.currentResolution.height.ToString() +  "\n";
		txt+= Screen.width + "x" + Screen.height +  "\n";
		txt+= " - " + GameObject.Find("FrontCam2").camera.fieldOfView.ToString();		
		GetComponent<exSpriteFont>().text = txt;
	}
}
