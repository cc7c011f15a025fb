using UnityEngine;

/// <summary>
/// Saves the AI follower's targets, facing and movement so an NPC can resume walking after a load.
/// </summary>
public class AiFollowSave : SaveType {

	
	public override void Save(){		
		// Targets are stored by name and found again with GameObject.Find, so target names must be
		// unique in the scene.
		GenericSaveController.Instance.newStringVar(idName+"aiTargetName", saveGenericObj.aiFollow.target.name);
		
		GenericSaveController.Instance.newBoolVar(idName+"aiEnabled", saveGenericObj.aiFollow.enabled);
		
		
		GenericSaveController.Instance.newStringVar(idName+"angleTargetName", saveGenericObj.angleToTarg.target.name);
		
		GenericSaveController.Instance.newStringVar(idName+"aiFacingDir", saveGenericObj.characWalkingAni.currentFacing);
		
		GenericSaveController.Instance.newBoolVar(idName+"aiMoving", saveGenericObj.aiFollow.moving);
		GenericSaveController.Instance.newVector3Var(idName+"aiTargPos", saveGenericObj.aiFollow.target.position);
		GenericSaveController.Instance.newBoolVar(idName+"isFollowing", saveGenericObj.aiFollow.isFollowing);
		
	}
	
	public override void Restore(){		
		//restore angle target before enabling the angle to targ
		//fixes a bug that where random turn angles (hat) would cause the angle between the target and the object to be entirely wrong
		if(GenericSaveController.Instance.CheckStringDictionary(idName+"aiTargetName")){
			// Throws if no object with the saved name exists in the loaded scene.
			saveGenericObj.aiFollow.target = GameObject.Find(GenericSaveController.Instance.getStringVar(idName+"aiTargetName")).transform;
		}
		
		if(GenericSaveController.Instance.CheckStringDictionary(idName+"angleTargetName")){
			saveGenericObj.angleToTarg.target = GameObject.Find(GenericSaveController.Instance.getStringVar(idName+"angleTargetName")).transform;
		}
		
		if(GenericSaveController.Instance.CheckBoolDictionary(idName+"aiEnabled")){
			saveGenericObj.aiFollow.enabled = GenericSaveController.Instance.getBoolVar(idName+"aiEnabled");	
			// Clears any pending avoidance move so the restored enabled state takes effect
			// straight away.
			saveGenericObj.aiFollow.ForceMoveAvoidDone();
		}

		
		if(GenericSaveController.Instance.CheckStringDictionary(idName+"aiFacingDir"))
			saveGenericObj.characWalkingAni.StopFace(GenericSaveController.Instance.getStringVar(idName+"aiFacingDir"));
			
		if(GenericSaveController.Instance.CheckBoolDictionary(idName+"isFollowing")){
			if(GenericSaveController.Instance.getBoolVar(idName+"isFollowing")){
				// Follow mode uses the target just restored above, so it must come after the
				// targets.
				saveGenericObj.aiFollow.StartFollowMode(saveGenericObj.aiFollow.target.name);
			}
		}

		//needs to be handled differently if the npc is not the main character due to each character
		//needing NPCWalkToPoint to be able to have multiple characters walk to different points at the same time
		
		// explination: NPC's are automatically moved around in the scene by default, in NPCWalkToPoint, only one can be called at once otherwise the calls will cause
		//command collissions where an NPC will try to move with 5 difrent speeds at once. To counter this, each ai call for other NPC's contains the name of the NPC, 
		//The call for that NPC to walk around in the scene is undone by passing it's gameobject name and then NPCWalkToPoint does not check for the main AIwalktopoint bool. 
		//This allows each NPC to move seperately, with user selected moves not messing with the NPC's automatic movement settings.
		//In conclusion just need to passing the NPC name with the AIWalkToPoint call for NPC's or anyone that is not the player, otherwise save and load with do 
		//movement collissions (aka confused NPC's)
		if(GenericSaveController.Instance.CheckBoolDictionary(idName+"aiMoving") && !saveGenericObj.aiFollow.isFollowing){
			if(GenericSaveController.Instance.getBoolVar(idName+"aiMoving")){
				if(saveGenericObj.tag != "Player")
					AO.Instance.NPCWalkToPointNoYield(GenericSaveController.Instance.getVector3Var(idName+"aiTargPos"), saveGenericObj.name);
				else
					AO.Instance.AIWalkToPointNoYield(GenericSaveController.Instance.getVector3Var(idName+"aiTargPos"));
			}
		}		
		
	}

}
