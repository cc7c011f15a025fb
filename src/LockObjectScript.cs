/*
 * Keeps an object under the parent it had when enabled and marks it uneditable, but only in the
 * Windows and macOS editors; anywhere else the component removes itself at once. Each Update puts
 * the object back if it was moved to another parent.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LockObjectScript : MonoBehaviour {
	private Transform parentTrans;
	private Transform trans;

	private bool inEditor;
	private void OnEnable () {
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			inEditor = true;
		}
		if (Application.platform == RuntimePlatform.OSXEditor) {
			inEditor = true;
		}

		if (!inEditor) {
			DestroyImmediate(this);
			parentTrans = null;
			trans = null;
		}
		else {
			gameObject.hideFlags = HideFlags.NotEditable;
			hideFlags = HideFlags.None;
			parentTrans = transform.parent;
			trans = transform;
		}
	}
	private void OnDisable () {
		// Clears the lock so the object can be edited again once this is off.
		gameObject.hideFlags = HideFlags.None;
	}

	private void Update () {
		if (trans.parent != parentTrans && inEditor) {
			trans.parent = parentTrans;
		}
	}
}
