/*
 * On start, reparents this object under the Pointer object and then places it according to its own
 * name. Known names get fixed local offsets or placement relative to the Pointer camera, and any
 * other name is centred horizontally on that camera. centerToPointerCam moves the object to the
 * world x of the camera's viewport centre, optionally zeroes local rotation, and optionally snaps
 * x and z to the camera. centerToPointerCamXY does the same and then zeroes local y.
 */
using UnityEngine;

public class attatchtopointer : MonoBehaviour 
{
	public bool adjustRotation;
	public bool adjustXandZ;
	
	void Start () 
	{
		
		// Parenting comes first because every case below sets local position or rotation relative
		// to Pointer.
		transform.parent = GameObject.Find ("Pointer").transform;
		
		switch(name)
		{
			case "MouseWaitIcon":
			Camera pointercam = GameObject.Find("Pointer").camera;
			// Viewport x 0.99 is the right edge of the Pointer camera; only that world x is kept
			// before the local y and z are fixed.
			Vector3 cpos = pointercam.ViewportToWorldPoint(new Vector3(0.99f,0,0));
			transform.position = new Vector3(cpos.x,0,0);
			transform.localPosition = new Vector3(transform.localPosition.x, 85.48402f, 50);
			break;
			case "AutoSaved":
			transform.localPosition = new Vector3(15.438f,-84.962f,10.686f);
			centerToPointerCam();
			break;
			case "NarrationTextBox":
			centerToPointerCamXY();
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,-10);
			break;
			case "DialogueBox":
			transform.localPosition = new Vector3(1000,transform.localPosition.y,transform.localPosition.z);
			break;
			case "InteractWithText":
			break;
			case "AchievementsMenu":
			// Outside the Opening Menu scene, the menu is first moved to local y 0, z 32, with its
			// x rotation cleared.
			if(Application.loadedLevelName!="Opening Menu")
			{
				transform.localPosition = new Vector3(transform.localPosition.x
					, 0,32);
			
				transform.localEulerAngles = new Vector3(0,
					transform.localEulerAngles.y,transform.localEulerAngles.z);
			}
			
			// Centering runs before the local x is overridden with 1000, so only its effect on y
			// and z, if any, remains.
			centerToPointerCam();
			transform.localPosition = new Vector3(1000,transform.localPosition.y,transform.localPosition.z);
			break;
			case "AchievementPopUp":
			
			transform.localPosition = new Vector3(0
			, -117, -30);
			
			transform.localEulerAngles = Vector3.zero;
			
			break;
			case "FadingText":
			
			transform.localPosition = new Vector3(0
			, -53, 20);
			
			transform.localEulerAngles = Vector3.zero;
			
			break;
			case "SpaceDialogue":
			centerToPointerCam();
			transform.localPosition = Vector3.zero;
			break;
			case "CutScenes":
			transform.localPosition = new Vector3(0,0,96);
			centerToPointerCam();
			break;
			case "NavBak":
			centerToPointerCam();
			transform.localPosition = new Vector3(1000,0,134);
			break;
			case "MainMenuEx2d":
			centerToPointerCamXY();
			transform.localPosition = new Vector3(4000,0,-17);
			break;
			// Names not listed only get horizontal centering, shaped by the adjustRotation and
			// adjustXandZ flags.
			default:
			centerToPointerCam();
			break;
		}
	}
	
	
	
	void centerToPointerCam()//for menus
	{
		Camera cam=GameObject.Find("Pointer").camera;
		// Only the x of the viewport point is used; y and z are kept unless adjustXandZ replaces x
		// and z with the camera's.
		Vector3 pos = cam.ViewportToWorldPoint(new Vector3(0.5f,0,0));
		transform.position = new Vector3(pos.x,transform.position.y,transform.position.z);
		if(adjustRotation)
		{
			transform.localEulerAngles = new Vector3(0,
				0,0);
		}
		if(adjustXandZ)
		{		
			transform.position = new Vector3(cam.transform.position.x,transform.position.y,cam.transform.position.z);
		}
	}
	
	void centerToPointerCamXY()
	{
		centerToPointerCam();
		// Runs the full centering first, then zeroes local y while keeping local x and z.
		transform.localPosition = new Vector3(transform.localPosition.x,0,transform.localPosition.z);
	}
}
