/*
 * Moves the MouseCursor object on the Pointer camera's horizontal plane with two input axes, and
 * publishes its screen position through the static ScreenPos. Start centres the cursor; each
 * Update moves it, pins its height below the camera by cursorZIndex, then keeps it at least 2
 * pixels inside every screen edge.
 */
using UnityEngine;

public class JoystickCursorMovement : MonoBehaviour {

	private Transform cursor;
	private CustomCursor cursorAccess;
	private static Vector3 _ScreenPos = new Vector3(0f, 0f, 0f);
	public static Vector3 ScreenPos {
		get { return _ScreenPos;}
	}
	private Camera pointerCam;
	private Transform pointerCamTrans;
	private float accel = 1f;
	private float setAccel = 5f;

	void Start () {
		cursor = GameObject.Find("MouseCursor").transform;
		cursorAccess = cursor.GetComponent<CustomCursor>();
		pointerCam = GameObject.Find("Pointer").camera;
		pointerCamTrans = pointerCam.transform;

		cursor.position = pointerCam.ScreenToWorldPoint(new Vector3(Screen.width/2,Screen.height/2,ScreenPos.z));
	}
	
	void Update () {
		// Holding CursorAccel gives the slow rate of 1; otherwise the axis value is multiplied by
		// 5 each frame.
		if (cInput.GetKey("CursorAccel")) {
			accel = 1;
		}
		else {
			accel = setAccel;
		}
		cursor.position += new Vector3(cInput.GetAxis("CursorMoveX") * accel, 0, cInput.GetAxis("CursorMoveY") *accel);
		cursor.position = new Vector3(cursor.position.x, pointerCamTrans.position.y - cursorAccess.cursorZIndex, cursor.position.z);
		_ScreenPos = pointerCam.WorldToScreenPoint(cursor.position);
		
		if (ScreenPos.x < 2) {
			cursor.position = pointerCam.ScreenToWorldPoint(new Vector3(2, ScreenPos.y, ScreenPos.z));
		}
		if (ScreenPos.x > Screen.width-2) {
			cursor.position = pointerCam.ScreenToWorldPoint(new Vector3(Screen.width-2, ScreenPos.y, ScreenPos.z));
		}
		// Recomputed after the x clamp so the y checks start from the corrected position.
		_ScreenPos = pointerCam.WorldToScreenPoint(cursor.position);
		if (ScreenPos.y < 2) {
			cursor.position = pointerCam.ScreenToWorldPoint(new Vector3(ScreenPos.x, 2, ScreenPos.z));
		}
		if (ScreenPos.y > Screen.height-2) {
			cursor.position = pointerCam.ScreenToWorldPoint(new Vector3(ScreenPos.x, Screen.height-2, ScreenPos.z));
		}
	}
}
