using UnityEngine;
using System.Collections;

public class EnterElevatorFromThugRoom : DefaultEventSequence
{
	public EnterElevatorFromThugRoom ()
	{
	}
	
	IEnumerator fademove()
	{
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(2.5f);
		
		// Here the laser sound is stopped after the fade, and the lasers themselves are left
		// running.
		AO.StopRepeatingSound("lasersmovingsound", 2f);
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(17215, -48));
		
		yield return null;
		
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		AO.Instance.DisableCameraLimit();
		ClippingPlanesController.Instance.DisableClippings();
		SaveSystemV1.Instance.SetAllowSaving( false );
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
