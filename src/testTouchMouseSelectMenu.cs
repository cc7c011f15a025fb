/*
 * Handles menu input for objects on the configured layer, through touch and the custom cursor. A
 * touch that begins either cancels an active AO wait or raycasts from this camera, sending
 * OnInputDown to any hit and OnInputEnter only to hits on the layer. The cursor ray updates hover
 * every frame, and a mouse or Action press sends OnInputDown to a hit on the layer, or cancels a
 * wait instead.
 */
using UnityEngine;

public class testTouchMouseSelectMenu : MonoBehaviour 
{
	public int layer;
	private Camera cam;
	public GameObject currentHoverObj;
	public GameObject newHoverObjec;
	
	private void Start()
	{
		cam = camera;
	}
	
	void Update () 
	{
		for(int i= 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(AO.waiting)
				{
					AO.Instance.cancelWait = true;
					// Returning here skips cursor hover and mouse handling for this frame.
					return;
				}
				
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit))
				{
					//ray hit something, do something


					if (hit.transform.gameObject.layer == layer)
					{
						hit.transform.gameObject.SendMessage("OnInputEnter", SendMessageOptions.DontRequireReceiver);
					}
					
					
					hit.transform.gameObject.SendMessage("OnInputDown", SendMessageOptions.DontRequireReceiver);
				}
				
			}
		}

		RaycastHit hit2;
		// The ray tests all layers, and a hit on any other layer leaves the hover unchanged.
		if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out hit2))
		{
			//ray hit something, do something
			if (hit2.transform.gameObject.layer == layer)
			{
				newHoverObjec = hit2.transform.gameObject;

				if (currentHoverObj != null)
				{
					if (currentHoverObj != newHoverObjec)
					{
						currentHoverObj.SendMessage("OnInputExit", SendMessageOptions.DontRequireReceiver);
						currentHoverObj = newHoverObjec;
					}
				}
				
				currentHoverObj = newHoverObjec;
				
				// OnInputEnter is repeated on every frame the cursor stays over an object on the
				// layer, not only when the hover changes.
				hit2.transform.gameObject.SendMessage("OnInputEnter", SendMessageOptions.DontRequireReceiver);
			}
		}
		

		
		if (Input.GetMouseButtonDown(0) || cInput.GetKeyDown("Action"))
		{
			if(AO.waiting)
			{
				AO.Instance.cancelWait = true;
				return;
			}
			
			RaycastHit hitInfo;
			if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out hitInfo))
			{
				//ray hit something, do something
				if (hitInfo.transform.gameObject.layer == layer)
				{
					hitInfo.transform.gameObject.SendMessage("OnInputDown", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
