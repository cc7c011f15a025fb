/*
 * Each frame, resets the assigned thruster controller. It then applies a forward linear burn from
 * the Jump axis, an angular burn about local up from Horizontal, and one about local right from
 * Vertical.
 */
using UnityEngine;

[AddComponentMenu("Space Graphics Toolkit/Example/3D Spaceship Controller")]
public class SGT_3DSpaceshipController : SGT_MonoBehaviour
{
	[SerializeField]
	private SGT_ThrusterController thrusterController;
	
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
	
	public void Update()
	{
		// With no controller assigned, the component does nothing.
		if (ThrusterController != null)
		{
			ThrusterController.ResetAllThrusters();
			
			ThrusterController.ThrusterLinearBurn(Vector3.forward, Input.GetAxis("Jump"), Space.Self);
			ThrusterController.ThrusterAngularBurn(Vector3.up, Input.GetAxis("Horizontal"), Space.Self);
			ThrusterController.ThrusterAngularBurn(Vector3.right, Input.GetAxis("Vertical"), Space.Self);
		}
	}
}
