/*
 * Once loading finishes, each frame turns touch or cursor input into raycasts and sends enter,
 * stay, exit, down and up messages to the objects hit. Every ray goes first from the Pointer
 * camera against the pointer mask, and only a miss there falls through to the main camera against
 * the world mask. currentHoverObj holds the object that last got an enter, so the exit goes to the
 * right object when the hover moves. World presses and releases also raise the static
 * WorldInputDown and WorldInputUp events, and a press moves the follow target. In touch mode a
 * marker prefab is placed at the hit and removed one second after release.
 */
using System;
using System.Collections;

using UnityEngine;


public class testTouch : MonoBehaviour
{
	private GameObject mouseCircle;

	private exSpriteAnimation spAnim;
	
	private GameObject target;
	private Transform visualPointTrans;

	private TargetMoverForAIFollow targetMove;

	private Camera camPointer;
	private Camera cam;
	public GameObject currentHoverObj;
	public GameObject newHoverObj;
	private bool dragging;

	private bool allowTouch;
	
	/// <summary>
	/// Holds layers 13 and 21 here. Start inverts it, so world rays hit every layer except those
	/// two.
	/// </summary>
	private int layerMask = (1 << 13) + (1 << 21);
	/// <summary>
	/// Only layer 13, used for every ray cast from the Pointer camera.
	/// </summary>
	private int pointerLayerMask = 1 << 13;
	
	/// <summary>
	/// Static events let other code react to world presses and releases without holding a reference
	/// to this component.
	/// </summary>
	public delegate void WorldInputEventType(RaycastHit hitInfo);
	public static event WorldInputEventType WorldInputUp;
	public static event WorldInputEventType WorldInputDown;
	
	
	public bool Dragging {
		get { return dragging; }
	}
	
	private void Start()
	{
		targetMove = GetComponent<TargetMoverForAIFollow>();
		// Must run only once, because a second inversion would bring back the two-layer mask.
		layerMask = ~layerMask;
		
		target = Resources.Load("PreFabs/TouchPointV2") as GameObject;

		// Needs a scene object named Pointer that has a camera.
		camPointer = GameObject.Find("Pointer").camera;
		cam = camera;
		
		// This only sets the starting mode. CheckForTouch and CheckForDesktop switch allowTouch at
		// runtime.
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			allowTouch = true;
		}
	}
	
	
	private void Update()
	{
		//wait until the game is loaded to accept input
		if (SceneStatesController.stateLoading || !LoadAdventureFramework.adventureFrameWorkLoaded)
		{
			return;
		}

		// Each mode first checks whether the other kind of input has started, then handles its own
		// input.
		if (allowTouch)
		{
			CheckForDesktop();
			
			MobileInput();
		}
		else
		{
			CheckForTouch();
			
			DesktopInput();
		}
	}

	private void CheckForTouch()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			// Any touch that begins switches to touch mode and handles touch input within this
			// same frame.
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				allowTouch = true;
				AO.cursor.HideCursor();
				
				GlobalVariablesHolder.SetCurrentPlatformDEVMODE(GlobalVariablesHolder.Platform.Mobile);
				
				MobileInput();
			}
		}
	}

	

	private void CheckForDesktop()
	{
		if (cInput.GetKeyDown("Action"))
		{
			allowTouch = false;
			AO.cursor.ShowCursor();

			GlobalVariablesHolder.SetCurrentPlatformDEVMODE(GlobalVariablesHolder.Platform.Default);
		}
		
		// A mouse press in a frame where a touch also began is ignored, so that touch does not
		// switch the mode back to desktop.
		if (Input.GetMouseButtonDown(0))
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began)
				{
					return;
				}
			}
			
			allowTouch = false;
			AO.cursor.ShowCursor();
			GlobalVariablesHolder.SetCurrentPlatformDEVMODE(GlobalVariablesHolder.Platform.Default);
		}
		
	}

	private void MobileInput()
	{
		// CheckForTouch sets the platform to Mobile before calling this, so touches handled there
		// pass this check.
		if (GlobalVariablesHolder.currentPlatform != GlobalVariablesHolder.Platform.Mobile)
		{
			return;
		}
		
		// Two or more touches at once are ignored completely.
		if (Input.touchCount > 1)
		{
			return;
		}

		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				AO.cursor.HideCursor();
				dragging = false;
				
				RaycastHit hit;
				// A hit on the pointer layer takes priority, and the return ends this frame's
				// touch handling.
				if (Physics.Raycast(camPointer.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, pointerLayerMask))
				{
					InputEnter_PointerLayer(hit);
					return;
				}

				else if (Physics.Raycast(cam.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, layerMask))
				{
					InputEnter_GameWorld(hit);
					StartVisualTouchPoint(hit);
					return;
				}
			}
			
			// While the finger moves, hover keeps updating and the marker follows world hits.
			if (Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				dragging = true;
				RaycastHit hit;
				
				if (Physics.Raycast(camPointer.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, pointerLayerMask))
				{
					InputEnter_PointerLayer(hit);
				}
				
				else if (Physics.Raycast(cam.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, layerMask))
				{
					InputEnter_GameWorld(hit);
					DragTouchPoint(hit);
				}
			}
			
			
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				// Clearing the click guard here lets the next world press through
				// InputDown_GameWorld.
				AO.clickcheck = 0;
				
				RaycastHit hit;

				if (Physics.Raycast(camPointer.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, pointerLayerMask))
				{
					
					// A touch sends down and up together when the finger lifts, so a tap acts as a
					// full click only on release.
					InputDown_PointerLayer(hit);
					InputUp_PointerLayer(hit);
					return;
				}
				
				else if (Physics.Raycast(cam.ScreenPointToRay(Input.GetTouch(i).position), out hit, Mathf.Infinity, layerMask))

				{
					InputDown_GameWorld(hit);
					InputUp_GameWorld(hit);

					// Started by name so that StartVisualTouchPoint can cancel it with
					// StopCoroutine.
					StartCoroutine("DestroyTouchPoint");
					
					StartCoroutine(InteractorController.Instance.StopHover());
					return;
				}
				
				else
				{
					dragging = false;
				}
				
			}
		}
	}


	private void DesktopInput()
	{

		//Cursor positioning

		RaycastHit hit;

		// Hover is refreshed every frame from the cursor position, whether or not a button is
		// held.
		if (Physics.Raycast(camPointer.ScreenPointToRay(CustomCursor.ScreenPos),out hit, Mathf.Infinity, pointerLayerMask))
		{
			InputEnter_PointerLayer(hit);
		}
		
		else if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out hit, Mathf.Infinity, layerMask))
		{
			InputEnter_GameWorld(hit);
		}

		if (Input.GetMouseButtonDown(0) || cInput.GetKeyDown("Action"))
		{
			RaycastHit hit2;

			if (Physics.Raycast(camPointer.ScreenPointToRay(CustomCursor.ScreenPos),out hit2, Mathf.Infinity, pointerLayerMask))
			{
				InputDown_PointerLayer(hit2);
			}
			
			else if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out hit2, Mathf.Infinity, layerMask))
			{
				InputDown_GameWorld(hit2);
			}
		}

		if (Input.GetMouseButtonUp(0) || cInput.GetKeyUp("Action"))
		{
			// The click guard is reset on every release, even if the release ray hits nothing.
			AO.clickcheck = 0;
			RaycastHit hit3;

			if (Physics.Raycast(camPointer.ScreenPointToRay(CustomCursor.ScreenPos),out hit3, Mathf.Infinity, pointerLayerMask))
			{
				InputUp_PointerLayer(hit3);
			}
			else if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out hit3, Mathf.Infinity, layerMask))
			{
				InputUp_GameWorld(hit3);
			}
		}
	}
	

	
	// General Input Things
	private void InputEnter_PointerLayer(RaycastHit hit)
	{
		// An enter is sent only when the hovered object changes, and the old object gets its exit
		// first. A stay is sent on every call. For example, hovering A for three frames and then B
		// gives enter A, three stays on A, then exit A, enter B and stay B.
		newHoverObj = hit.transform.gameObject;
		bool newHover = false;
		
		if (currentHoverObj == null)
		{
			currentHoverObj = newHoverObj;
			newHover = true;
		}
		else if (currentHoverObj != newHoverObj)
		{
			InputExit_PointerLayer(currentHoverObj);
			currentHoverObj = newHoverObj;
			newHover = true;
		}
		
		if (newHover)
		{
			hit.transform.gameObject.SendMessage("OnInputEnter", SendMessageOptions.DontRequireReceiver);
		}

		hit.transform.gameObject.SendMessage("OnInputStay", SendMessageOptions.DontRequireReceiver);
	}
	
	private void InputEnter_GameWorld(RaycastHit hit)
	{
		// Works like the pointer version but sends no stay. Layer 8 objects get no enter, yet
		// still become currentHoverObj.
		newHoverObj = hit.transform.gameObject;
		bool newHover = false;
		
		if (currentHoverObj == null)
		{
			currentHoverObj = newHoverObj;
			newHover = true;
		}
		else if (currentHoverObj != newHoverObj)
		{
			InputExit_GameWorld(currentHoverObj);
			currentHoverObj = newHoverObj;
			newHover = true;
		}
		
		if (hit.transform.gameObject.layer != 8 && newHover)
		{
			hit.transform.gameObject.SendMessage("OnInputEnter", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	private void InputDown_PointerLayer(RaycastHit hit)
	{
		hit.transform.gameObject.SendMessage("OnInputDown", SendMessageOptions.DontRequireReceiver);

		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			// On mobile, a press clears the hover, so the next touch on the same object sends a
			// fresh enter.
			currentHoverObj = null;
		}
	}
	
	private void InputDown_GameWorld(RaycastHit hit)
	{
		// When iMode is set or clickcheck is 1, the whole press is dropped: no event, no message
		// and no target move.
		if (GameManager.Instance.iMode)
		{
			return;
		}
		
		if (AO.clickcheck == 1)
		{
			return;
		}
		
		if (WorldInputDown != null)
		{
			WorldInputDown(hit);
		}
		
		if (hit.transform.gameObject.layer != 8)
		{
			hit.transform.gameObject.SendMessage("OnInputDown", SendMessageOptions.DontRequireReceiver);
		}
		
		// The follow target component is optional, and a press without it still sends the event
		// and message.
		if (targetMove != null)
		{
			targetMove.MoveTarget(hit);
		}
	}


	private void InputUp_PointerLayer(RaycastHit hit)
	{
		hit.transform.gameObject.SendMessage("OnInputUp", SendMessageOptions.DontRequireReceiver);
	}
	
	private void InputUp_GameWorld(RaycastHit hit)
	{
		// Releases check iMode but not clickcheck.
		if (GameManager.Instance.iMode)
		{
			return;
		}
		
		if (WorldInputUp != null)
		{
			WorldInputUp(hit);
		}
		
		if (hit.transform.gameObject.layer != 8)
		{
			hit.transform.gameObject.SendMessage("OnInputUp", SendMessageOptions.DontRequireReceiver);
		}
	}

	
	
	private void InputExit_PointerLayer(GameObject hit)
	{
		hit.SendMessage("OnInputExit", SendMessageOptions.DontRequireReceiver);
	}
	
	private void InputExit_GameWorld(GameObject hit)
	{
		// Skips layer 8, matching the enter rule in InputEnter_GameWorld.
		if (hit.layer != 8)
		{
			hit.SendMessage("OnInputExit", SendMessageOptions.DontRequireReceiver);
		}
	}



	
	
	// Touch Visualization
	private void DragTouchPoint(RaycastHit hit)
	{
		if (visualPointTrans != null)
		{
			// Keeps only the hit's x and z, and fixes height at 105.
			visualPointTrans.position = new Vector3(hit.point.x, 105, hit.point.z);
		}
	}
	
	private IEnumerator DestroyTouchPoint()
	{
		// After the wait it removes whichever marker exists at that moment.
		yield return new WaitForSeconds(1f);
		
		if (visualPointTrans != null)
		{
			Destroy(visualPointTrans.gameObject);
		}
	}
	
	
	
	private void StartVisualTouchPoint(RaycastHit hit)
	{
		// No marker is placed in the Opening Menu scene or while AO.waiting is set.
		if (Application.loadedLevelName != "Opening Menu" && !AO.waiting)
		{
			// Cancels a pending removal and destroys the old marker, so there is at most one
			// marker at a time.
			StopCoroutine("DestroyTouchPoint");
			
			if (visualPointTrans != null)
			{
				Destroy(visualPointTrans.gameObject);
			}
			
			Vector3 position = new Vector3(hit.point.x, 105, hit.point.z);
			GameObject pointObj = Instantiate(target, position, target.transform.rotation) as GameObject;
			
			visualPointTrans = pointObj.transform;
		}
	}

	void PlayAudioHit()
	{
	}

	
}
