/*
 * Turns touches into input messages by raycasting from this object's camera. A touch that begins
 * sends OnInputEnter and OnInputDown to the object it hits and stores that object in tempObj. A
 * touch that ends sends OnInputExit to whatever it now hits, then OnInputUp and OnInputExit to
 * tempObj. tempObj is shared by all touches, so with several fingers the latest press wins.
 */
using UnityEngine;

public class BriberioTouchcontrols : MonoBehaviour
{
    public GameObject tempObj;
    private GameObject mouseCircle;
    private exSpriteAnimation spAnim;

    void Update()
    {

        for (int i = 0; i < Input.touchCount; i++)
        {

            RaycastHit hit;
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Ray ray = camera.ScreenPointToRay((Vector3)Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    hit.transform.gameObject.SendMessage("OnInputEnter");
                    hit.transform.gameObject.SendMessage("OnInputDown");
                    tempObj = hit.transform.gameObject;
                }
            }

            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                Ray ray = camera.ScreenPointToRay((Vector3)Input.GetTouch(i).position);
                if (Physics.Raycast(ray, out hit))
                {
                    hit.transform.gameObject.SendMessage("OnInputExit");
                    if (tempObj != null)
                    {
                        // This goes to the object pressed at Began, which may differ from the one
                        // under the finger at release, and only when the release ray hits
                        // something.
                        tempObj.SendMessage("OnInputUp");
                        tempObj.SendMessage("OnInputExit");
                    }
                }
            }

        }

    }
}
