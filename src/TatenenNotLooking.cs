/*
 * Lets the player take a bread slice from the table. Tatenen's milling routine is paused while the
 * player walks over, plays the interaction animation and picks up the item. The routine is resumed
 * one frame after the global flag is set.
 */
using UnityEngine;
using System.Collections;

public class TatenenNotLooking : DefaultEventSequence
{

	IEnumerator PickUpTatenenBread()
	{
		AO.MouseWaitIcon(true);
		Tatenen_MilllingAboutInEngineRoom milling =  GameObject.Find("TatenenTarget").GetComponent<Tatenen_MilllingAboutInEngineRoom>();
		// The milling routine stays paused until the last line. If the walk or the animation never
		// finishes, it stays paused.
		milling.pause = true;
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(712,-606)));
		AO.Instance.Face("Ammut", AO.FacingDir.Right);
		
		yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Ammut"));
		
		AO.inventory.pickupInv("TatenenBreadSlice", "BreadSliceTatenenTable");
		// The global flag is set alongside the pickup, so the bread counts as taken everywhere.
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasBreadSliceTatenenTable,true);
		yield return null;
		milling.pause = false;
	}
}
