/*
 * Camera limits, limit switch and zoom level set on a vent object; EntryOffice reads them to
 * configure the camera for the room.
 */
using UnityEngine;

public class VentOptions : MonoBehaviour
{
	#region variables
	public float topLimit;
	public float bottomLimit;
	public float rightLimit;
	public float leftLimit;
	public bool limitCamera = true;
	public CameraZoom.CameraZoomLevels zoomLevel = CameraZoom.CameraZoomLevels.regular;
	#endregion
}
