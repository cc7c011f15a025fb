using UnityEngine;
using System.Collections;

public class EnterElevatorFromGemRoom : DefaultEventSequence
{
	public EnterElevatorFromGemRoom()
	{
	}
	
	IEnumerator fademove()
	{
		AO.Instance.FadeOut(2f);
		
		AO.StopRepeatingSound("lasersmovingsound", 2f);
		
		// The 2.5 s wait outlasts the 2 s fade, so the lasers stop and the warp happens while the
		// screen is dark.
		yield return new WaitForSeconds(2.5f);
		
		GameObject.Find("Sequences").GetComponent<LasersMoving>().StopLasers();
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(17215, -48));
		
		yield return null;
		
		AO.Instance.DisableCameraLimit();
		ClippingPlanesController.Instance.DisableClippings();
		SaveSystemV1.Instance.SetAllowSaving( false );
		AO.Instance.Face("Bik", AO.FacingDir.Bottom);
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
		
		if( Inventory.Instance.InventoryContains("gem") )
		{
			Achievements.Instance.SetAchievement( 11 );	
		}
	}

	public override IEnumerator SequenceEnd ()
	{
		yield return null;	
	}
}
