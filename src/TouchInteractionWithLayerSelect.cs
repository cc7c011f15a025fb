/*
 * Turns touches and, on the default platform, the custom cursor with mouse button or Action key
 * into SendMessage calls on whatever the camera's ray hits within the layer mask. Update raycasts
 * for each input phase and routes hover through InputEnter. InputEnter keeps one currentHoverObj
 * shared by all touches and the mouse, so a changed hit sends exit to the old object before enter
 * to the new one. While AO.waiting is set, a press only sets AO's cancelWait and is consumed.
 */
using UnityEngine;

public class TouchInteractionWithLayerSelect : MonoBehaviour
{
	public int layer;
	public LayerMask layerMask;
	private Camera cam;
	public GameObject currentHoverObj;
	public GameObject newHoverObj;
	public GameObject lastTouched;
	private bool dragging = false;
    public bool allowOnInputStay = false; // send a mouse stay on collider message
    /// <summary>
    /// Infinite length lets every raycast reach any distance, so only layerMask limits what is hit.
    /// </summary>
    private float raycastLength = Mathf.Infinity;// defaults to infinity
    public bool AllowCancelWait = true; // allows option to set off if in other scripts as used in other screens

    /// <summary>
    /// Set when a touch's Began phase cancels a wait. Later Moved and Ended phases then return from
    /// Update, skipping the mouse block too, until a new Began clears it.
    /// </summary>
    private bool canceledWait = false;
	
	void Start (){
		cam = camera;
	}
	
	public Camera camAccess {
		get { return cam; }
	}
	
	public bool Dragging {
		get { return dragging; }
	}
	
	void Update (){
		
		RaycastHit hit;
		
		// GetTouch
		for (int i = 0; i < Input.touchCount; i++){
			if (Input.GetTouch(i).phase == TouchPhase.Began){
                // The return skips the remaining touches and the mouse handling for this frame.
                if (AllowCancelWait && AO.waiting)
                {
                    AO.Instance.cancelWait = true;
                    canceledWait = true;
                    return;
                }
                canceledWait = false;
                Ray rayBegan = cam.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(rayBegan, out hit, raycastLength, layerMask.value)){
					InputEnter(hit, i);
				}
			}
			if (Input.GetTouch(i).phase == TouchPhase.Ended){
                if (canceledWait){ return; }
                Ray rayEnded = cam.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(rayEnded, out hit, raycastLength, layerMask.value)){
					// Down and up are sent together on release, so a tap triggers both on the
					// object under the lift point. Dragging resets only when something is hit.
					InputDown(hit, i);
					InputUp(hit, i);
					dragging = false;
				}
			}
			if (Input.GetTouch(i).phase == TouchPhase.Moved){
                if (canceledWait){ return; }
				dragging = true;
				
				Ray rayMoved = cam.ScreenPointToRay(Input.GetTouch(i).position);
				if (Physics.Raycast(rayMoved, out hit, raycastLength, layerMask.value))
				{
					InputEnter(hit, i);
				}
				else
				{
					// Moving off every collider ends the hover on the shared current object.
					if (currentHoverObj != null){
						InputExit(currentHoverObj, i);
						currentHoverObj = null;
						newHoverObj = null;
					}
				}
			}
		}
		
		// Mouse
		if (GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
        {
            RaycastHit mouseHit;
			// The cursor is raycast every frame, so hover works with no button held.
			if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out mouseHit, raycastLength, layerMask.value)){
				InputEnter(mouseHit, 0);
			}else{
				if (currentHoverObj != null){
					InputExit(currentHoverObj, 0);
					currentHoverObj = null;
					newHoverObj = null;
				}
			}
			if (Input.GetMouseButtonDown(0) || cInput.GetKeyDown("Action")){
                if (AllowCancelWait && AO.waiting)
                {
                    AO.Instance.cancelWait = true;
                    return;
                }
                if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out mouseHit, raycastLength, layerMask.value)){
					lastTouched = mouseHit.collider.gameObject;
					InputDown(mouseHit, 0);
				}
			}
			if (Input.GetMouseButtonUp(0) || cInput.GetKeyUp("Action")){
                RaycastHit sHit;
				if (Physics.Raycast(cam.ScreenPointToRay(CustomCursor.ScreenPos), out sHit, raycastLength, layerMask.value)){
					InputUp(sHit, 0);
				}
			}
		}
		
	}
	
	public void InputDown(RaycastHit hit, int inputNumber)
	{
		hit.transform.gameObject.SendMessage("OnInputDown", inputNumber, SendMessageOptions.DontRequireReceiver);
	}
	
	public void InputUp(RaycastHit hit, int inputNumber)
	{
		hit.transform.gameObject.SendMessage("OnInputUp", inputNumber, SendMessageOptions.DontRequireReceiver);
	}
	
	public void InputEnter(RaycastHit hit, int inputNumber)
	{
		newHoverObj = hit.transform.gameObject;
        // OnInputStay is sent on every call, not only on change, and carries no input number.
        if (allowOnInputStay){ hit.transform.gameObject.SendMessage("OnInputStay", SendMessageOptions.DontRequireReceiver); }
		if (currentHoverObj != newHoverObj){
			if (currentHoverObj != null){
				InputExit(currentHoverObj, inputNumber);
			}
			currentHoverObj = newHoverObj;
			hit.transform.gameObject.SendMessage("OnInputEnter", inputNumber, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void InputExit(GameObject hit, int inputNumber)
	{
		hit.SendMessage("OnInputExit", inputNumber, SendMessageOptions.DontRequireReceiver);
	}
}
