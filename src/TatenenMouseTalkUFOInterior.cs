/*
 * Picks Tatenen's dialogue by scene state. In Default, an entryPortUnlocked value below 3 (for
 * example 2) opens start, and 3 or more opens HoleInPAD. In HoldingCell5 it sets page 2 and opens
 * startP2. Any other state shows no dialogue.
 */
using UnityEngine;
using System.Collections;

public class TatenenMouseTalkUFOInterior : DefaultEventSequence {
	
	IEnumerator Talk ()
	{
		switch (SceneStatesController.Instance.GetState ()) {
		case "Default":
			if (ObjectstatesUFOInternal.Instance.entryPortUnlocked < 3) {
				AO.dialoguebox.startoverlay (InteractionDialogue.activeObject.name, "start");
			} else if (ObjectstatesUFOInternal.Instance.entryPortUnlocked >= 3) {
				AO.dialoguebox.startoverlay (InteractionDialogue.activeObject.name, "HoleInPAD");
			}
			break;
		case "HoldingCell5":
			AO.dialoguebox.page = 2;
			AO.dialoguebox.startoverlay (InteractionDialogue.activeObject.name, "startP2");			
			break;			
		}
		yield return null;
	}
}
