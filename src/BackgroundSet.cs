/*
 * When enabled, including in the editor, moves this object and the childless objects beneath it to
 * layer 8, then hides it from the hierarchy or, with revealBackground, locks it from editing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BackgroundSet : MonoBehaviour {

	public bool revealBackground = false;
	private int groundLayer = 8;

	void OnEnable () {
		hideFlags = HideFlags.None;
		gameObject.hideFlags = HideFlags.None;
		gameObject.layer = groundLayer;
		setLayer(transform);

		if (revealBackground) {
			gameObject.hideFlags = HideFlags.NotEditable;
		}
		else {
			gameObject.hideFlags = HideFlags.HideInHierarchy;
		}
	}

	/// <summary>
	/// Recurses depth-first, but only leaves are changed: a child that has children of its own
	/// keeps its current layer.
	/// </summary>
	void setLayer (Transform trans) {
		foreach (Transform gi in trans) {
			if (gi.childCount > 0) {
				setLayer(gi);
			}
			else {
				gi.gameObject.layer = groundLayer;
			}
		}
	}
}
