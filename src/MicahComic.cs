/*
 * Hands over the comic when the marshmallow state is 3, running the positive inner sequence and
 * updating dialogue questions; any other state runs the negative one.
 */
using UnityEngine;
using System.Collections;

public class MicahComic : DefaultEventSequence {
	
	
	private IEnumerator decide()
	{
		
		
		if(Objectstates.Instance.mallowsState == 3)
		{
			// Set to 4 before the inner sequence runs, so a later pass takes the negative branch.
			Objectstates.Instance.mallowsState = 4;
			
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MicahComicPositive"));
			
			AO.dialoguebox.DeactivateQuestion("marshmallowsM");
			AO.dialoguebox.DeactivateQuestion("marshmallows2M");
			AO.dialoguebox.DeactivateQuestion("marshm");
			
			// The stick and roasting questions open only for a player who does not yet hold the
			// woodpiece.
			if(!Inventory.Instance.InventoryContains("woodpiece"))
			{
                AO.dialoguebox.ActivateQuestion("stick");
				AO.dialoguebox.ActivateQuestion("roasting");
			}
			
			AO.inventory.tradeinv("comicbook", "marshmallow");

			
		}
		else
		{
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MicahComicNegative"));
		}
		
		
		
	}
	
	
}
