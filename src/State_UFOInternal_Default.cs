/*
 * Starting state of the scene. Ammut is in control with a starter inventory, the camera is bounded
 * near the airlock, and the airlock force field animation plays. On a fresh start Tatenen and
 * Ammut walk in from their warp points. Once Ammut stops, waitforsavetoload stores Bik's inventory
 * and continues the save under "UmarianInfiltration". When a save was loaded, the walk and the
 * save are both skipped.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;
using System.Collections.Generic;

public class State_UFOInternal_Default : DefaultSceneStateClass 
{

	public override void SetupState()
	{
		stateName = "Default";
	}	
	
	public override IEnumerator ImplementState() 
	{
		AO.Instance.SwitchPlayerControl(AO.Players.Ammut);
		
		// The starting items are given as one comma-separated string.
		Inventory.Instance.addinvSTART("blaster, grenade, mop, fullbattery");

		
		AO.Instance.SetNewCameraFollowConstraints(271f, -402, 425, -106, true);
		ClippingPlanesController.Instance.MatchCamFollowLimits();
		
		yield return null;
		
		AO.TurnOnSprite("AirlockDoorSprite");
		GameObject.Find("AirlockDoorSprite").GetComponent<SpriteAnimationTranslator>().PlayAnim("ForceFieldAni");
		
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(221, -16));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(227f, -55f));
		BackgroundMusic.Instance.ChangeBackgroundMusicTwo("Sounds/EngineRumbleLow3",0.6f);//low rumble to cover cracks
		BackgroundMusic.Instance.ChangePitchBackgroundTwo(0.93f);
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			// Only on a fresh start, Tatenen and Ammut are sent walking after a short delay. Only
			// Ammut's arrival is waited on, so Tatenen may still be moving afterwards.
			yield return new WaitForSeconds(0.2f);
			
			AO.Instance.NPCWalkToPointNoYield(new Vector3(131,2f,-67f),"Tatenen");
			
			AO.Instance.AIWalkToPointNoYield(new Vector3(110,-16f));
			yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Ammut"));
		}
		
		yield return null;
		
		if(!SaveSystemV1.Instance.saveLoaded)
		{
			yield return StartCoroutine(waitforsavetoload());
		}
		
		
	}
	
	
	public override void AfterStateLoad()
	{
		
	}
	
	/// <summary>
	/// Waits at least one frame and then for as long as saveLoaded is true, before copying Bik's
	/// inventory and starting continueSave without waiting for it. This coroutine is only started
	/// after saveLoaded was already found false.
	/// </summary>
	IEnumerator waitforsavetoload()
	{
		yield return null;
		while(SaveSystemV1.Instance.saveLoaded)
			yield return null;
		
		ObjectstatesUFOInternal.Instance.BikPreviousInv = new System.Collections.Generic.List<string>(Inventory.GetInventory("Bik"));
		
		StartCoroutine(SaveSystemV1.Instance.continueSave("UmarianInfiltration"));
		
		
		
	}
	
}
