using UnityEngine;

public class CameraFace : MonoBehaviour
{
	public enum Axis {up, down, left, right, forward, back};
	public Camera referenceCamera;
	public bool reverseFace = false;
	public Axis axis = Axis.up;

	/// <summary>
	/// Any value not listed, including up, gives Vector3.up.
	/// </summary>
	public Vector3 GetAxis (Axis refAxis)
	{
		switch (refAxis)
		{
			case Axis.down: return Vector3.down;
			case Axis.forward: return Vector3.forward;
			case Axis.back: return Vector3.back;
			case Axis.left: return Vector3.left;
			case Axis.right: return Vector3.right;
		}

		//default is Vector3.Up
		return Vector3.up;
	}

	void Awake ()
	{
		// Camera.main is used only when no camera was assigned.
		if (!referenceCamera)
			referenceCamera = Camera.main;
	}

	void Update ()
	{
        // This makes it so the front of the axis gets pointed in the direction the camera is looking
        // instead of having the front of the axis get pointed where the camera is
		Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
        // The up hint is rotated with the camera, so the object rolls along with it.
        Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);
		transform.LookAt(targetPos, targetOrientation);
	}
}
