// Stand-in for the Space Graphics Toolkit plug-in: no rendering; the thruster controller keeps the burns it is given.
using UnityEngine;

public class SGT_MonoBehaviour : MonoBehaviour
{
}

public class SGT_Starfield : SGT_MonoBehaviour
{
}

public class SGT_ThrusterController : SGT_MonoBehaviour
{
	// Sums of direction * throttle since the last reset, kept per space.
	public Vector3 linearBurnSelf, linearBurnWorld, angularBurnSelf, angularBurnWorld;

	public void ResetAllThrusters()
	{
		linearBurnSelf = linearBurnWorld = angularBurnSelf = angularBurnWorld = Vector3.zero;
	}

	public void ThrusterLinearBurn(Vector3 direction, float throttle, Space space)
	{
		if (space == Space.Self)
			linearBurnSelf += direction * throttle;
		else
			linearBurnWorld += direction * throttle;
	}

	public void ThrusterAngularBurn(Vector3 axis, float throttle, Space space)
	{
		if (space == Space.Self)
			angularBurnSelf += axis * throttle;
		else
			angularBurnWorld += axis * throttle;
	}
}
