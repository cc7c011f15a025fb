/*
 * Fires the player weapon when pressed, telling it whether the object now in the reticle is the
 * same transform as the radar's locked target.
 */
using UnityEngine;

public class ShipMainFireButton : ShipButtonClass
{
	public override void OnInputDown(int inputNumber)
	{

		bool isPrimaryTarget = true;
		if (TargetReticle.Instance.objectCurrentlyInReticle.transform == 
            RadarControl.Instance.currentLockedTarget.targetTrans)
		{
			isPrimaryTarget = true;
		}
		else
		{
			isPrimaryTarget = false;
		}
        ShipOverlayButtonsMaster.playerShipWeaponsCon.FireWeapon(isPrimaryTarget);
	}

	public override void OnInputUp(int inputNumber)
	{

	}
}
