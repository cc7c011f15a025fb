/*
 * Stores the playback state of the attached Animation so it can be put back after a load. Save
 * writes one playAutomatically flag, then four entries for each animation state, keyed as idName +
 * state name + "aniTime", "aniName", "aniSpeed" or "aniPlaying". Restore runs only when the flag
 * entry exists: it stops every state, then sets each state's time and restarts those that were
 * playing.
 */
using UnityEngine;

public class AniSave : SaveType {

	
	public override void Save(){					
		GenericSaveController.Instance.newBoolVar(idName+"aniPlayAuto", saveGenericObj.ani.playAutomatically);
		foreach (AnimationState state in saveGenericObj.ani) {
			GenericSaveController.Instance.newFloatVar(idName+state.name+"aniTime", state.time);
			GenericSaveController.Instance.newStringVar(idName+state.name+"aniName", state.name);
			GenericSaveController.Instance.newFloatVar(idName+state.name+"aniSpeed", state.speed);
			bool playing = false;
			if( saveGenericObj.ani.IsPlaying(state.name) )
				playing = true;
			GenericSaveController.Instance.newBoolVar(idName+state.name+"aniPlaying", playing);
		}
	}
	
	public override void Restore(){		
		if(GenericSaveController.Instance.CheckBoolDictionary(idName+"aniPlayAuto")){
			saveGenericObj.ani.playAutomatically = GenericSaveController.Instance.getBoolVar(idName+"aniPlayAuto");

			// Stopping everything first leaves states that were not playing at save time stopped,
			// while their saved time is still applied.
			saveGenericObj.ani.Stop();
			foreach (AnimationState state in saveGenericObj.ani) {
				// Each current state must have entries from the save, because getStringVar and
				// getFloatVar index their dictionaries directly.
				string tempStateName = GenericSaveController.Instance.getStringVar(idName+state.name+"aniName");
				state.time = GenericSaveController.Instance.getFloatVar(idName+state.name+"aniTime");
				// A missing playing entry makes getBoolVar log the key and return false, so that
				// state is not played.
				if(GenericSaveController.Instance.getBoolVar(idName+state.name+"aniPlaying")){
					if(GenericSaveController.Instance.CheckFloatDictionary(idName+state.name+"aniSpeed"))
						state.speed = GenericSaveController.Instance.getFloatVar(idName+state.name+"aniSpeed");
					saveGenericObj.ani.Play(tempStateName);						
				}
			}
		}
	}

}
