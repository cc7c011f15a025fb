/*
 * Switches off this GameObject's Camera component once, when Start runs.
 */
using UnityEngine;

public class CameraDisableonStart : MonoBehaviour
{
	void Start ()
	{
		camera.enabled = false;
	}
}
