/*
 * Has Ammut shoot the airlock pad once. While entryPortUnlocked is below 3, Ammut walks up to the
 * pad, raises the gun, fires the blaster beam and lowers it, and the hole and wires are shown.
 * Setting the counter to 3 makes any later use play the "PADAlreadHist" inner sequence instead.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class blasterAirlockPAD : DefaultEventSequence 
{
	IEnumerator ShootPAD()
	{
		if(ObjectstatesUFOInternal.Instance.entryPortUnlocked < 3)
		{
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(new Vector3(14, 0, -34));
			yield return StartCoroutine(AO.Instance.waitMove(GameObject.Find("AirlockPAD")));
			AO.MouseWaitIcon(true);
			AO.Instance.Face("Ammut","AirlockPAD");
			
			yield return StartCoroutine(AO.Instance.AmmutGunRaise(true));
			GameObject.Find("BlasterBeam").GetComponent<BlasterBeam>().Rotate();
			yield return new WaitForSeconds(1f);
			yield return StartCoroutine(AO.Instance.AmmutGunRaise(false));
			
			AO.controlcenter.GetComponent<UFOInternalFunctions>().TurnOnHoleandWires();
			ObjectstatesUFOInternal.Instance.entryPortUnlocked = 3;
			yield return new WaitForSeconds(0.5f);
			// The move-to override is cleared on the object that started the current interaction.
			InteractionDialogue.activeObject.GetComponent<Interactor>().overrideMoveToPoint = false;
			AO.MouseWaitIcon(false);
		}
		else
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("PADAlreadHist"));
		}
		
	}
}
