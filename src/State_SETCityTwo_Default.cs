/*
 * Sets up the default street state with Ammut in control, spreading the work over several frames.
 * It warps the party to fixed spots and starts the juggler animation, the music and the camera
 * limits. Only on a fresh start, when no save was loaded, does it reset the inventory, chain the
 * followers and play the intro sequence.
 */
using UnityEngine;
using System.Collections;

public class State_SETCityTwo_Default : DefaultSceneStateClass
{
	public override void SetupState ()
	{
		stateName = "Default";
		SaveSystemV1.Instance.SetAllowSaving (true);
	}
	
	public override IEnumerator ImplementState()
	{
		yield return null;
		AO.Instance.SwitchPlayerControl("Ammut");

		yield return null;
		//Load Other stuff if not loading Save Game
		if(!SaveSystemV1.Instance.saveLoaded){
			// A fresh start replaces whatever inventory is held with just the two starting items
			// below.
			Inventory.Instance.ClearCurrentInventory();
			Inventory.Instance.addinvSTART("mop, blaster");
		}

		AO.WarpMoveGlobalAICharacter("Bik", new Vector2(-766,-140));
		AO.WarpMoveGlobalAICharacter("Talandra", new Vector2(-766,-127));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(-678,-121));

		yield return null;
		AO.Instance.PlayCharacterAnim(GameObject.Find("Juggler"),"JugglerJuggle");
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/DistantCity",0.4f,true);
		CameraZoom.Instance.SetCamera2DZoomeLevel(CameraZoom.CameraZoomLevels.regular);
		AO.Instance.SetNewCameraFollowConstraints(804,-800,196,-198,true);

		if(!SaveSystemV1.Instance.saveLoaded){
			// Chains the party so that Talandra trails Ammut and Bik trails Talandra.
			AO.Instance.Follow("Talandra", "Ammut");
			AO.Instance.Follow("Bik", "Talandra");
			AO.Instance.Face("Bik", AO.FacingDir.Right);
			AO.Instance.Face("Talandra", AO.FacingDir.Right);
			AO.Instance.Face("Ammut",AO.FacingDir.Right);
			SequenceController.Instance.StartSequence("IntroSeqSETCityTwo");
		}
	}
}
