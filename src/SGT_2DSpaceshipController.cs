/*
 * Each frame, turns the Vertical and Horizontal input axes into burns on the assigned thruster
 * controller. Vertical drives a forward linear burn, and Horizontal drives an angular burn about a
 * local axis picked by the Axis setting. All thrusters are reset first, and then both burns are
 * applied in local space.
 */
using UnityEngine;

[AddComponentMenu("Space Graphics Toolkit/Example/2D Spaceship Controller")]
public class SGT_2DSpaceshipController : SGT_MonoBehaviour
{
	[SerializeField]
	private SGT_ThrusterController thrusterController;
	
	[SerializeField]
	private RotationAxis axis;
	
	public enum RotationAxis
	{
		TopDown,
		Right,
		Up,
		Front
	}
	
	public SGT_ThrusterController ThrusterController
	{
		set
		{
			thrusterController = value;
		}
		get
		{
			return thrusterController;
		}
	}
	
	public RotationAxis Axis
	{
		set
		{
			axis = value;
		}
		get
		{
			return axis;
		}
	}
	
	public void Update()
	{
		if (ThrusterController != null)
		{
			Vector3 angularBurn = Vector3.zero;
			// TopDown and Up both map to Vector3.up, so those two settings give the same turn. Any
			// value not listed leaves a zero axis.
			switch (Axis)
			{
				case RotationAxis.TopDown: angularBurn = Vector3.up; break;
				case RotationAxis.Right: angularBurn = Vector3.right; break;
				case RotationAxis.Up: angularBurn = Vector3.up; break;
				case RotationAxis.Front: angularBurn = Vector3.forward; break;
			}

			
			// The reset runs before the burns, so each frame's thrust comes only from this frame's
			// input.
			ThrusterController.ResetAllThrusters();
			
			ThrusterController.ThrusterLinearBurn(Vector3.forward, Input.GetAxis("Vertical"), Space.Self);
			ThrusterController.ThrusterAngularBurn(angularBurn, Input.GetAxis("Horizontal"), Space.Self);
		}
	}
}
