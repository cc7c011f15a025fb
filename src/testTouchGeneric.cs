/*
 * Raycasts touches from this object's camera. A touch that begins sends OnInputEnter to the hit
 * object and remembers it. A touch that ends sends OnInputDown and OnInputExit to the object under
 * the finger, then OnInputExit to the remembered object.
 */
using UnityEngine;

public class testTouchGeneric : MonoBehaviour {
	private GameObject tempObj = default(GameObject);
	
	void Update () {
		for(int i= 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					//ray hit something, do something
					hit.transform.gameObject.SendMessage("OnInputEnter");
					tempObj = hit.transform.gameObject;
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit))
				{
					//ray hit something, do something
					hit.transform.gameObject.SendMessage("OnInputDown");
					hit.transform.gameObject.SendMessage("OnInputExit");
					if (tempObj != null)
					{
						tempObj.SendMessage("OnInputExit");
					}
				}
			}
		}
	}

}
