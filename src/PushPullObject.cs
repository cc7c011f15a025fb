using UnityEngine;
using System.Collections;


/// <summary>
/// The static state allows only one object to be pushed or pulled at a time.
/// </summary>
public class PushPullObject : MonoBehaviour {
	
	public static bool currentlyPushingOrPulling;
	
	public static Transform  objectPushingPulling;
	 
	public static string SeqToRunAfter;  // note the thing to do after the hide sequence has played when the player releases the 
	
	public static Transform previousParent=null;
	
	public static IEnumerator StartPushPull(Transform ObjectToPushPull, UnityEngine.Vector2 pointToGrabFrom, AO.FacingDir dirToFace, string seqToRunAfter) {
		
		// Walks to the grab point before the object is attached.
		yield return AO.Instance.StartCoroutine(AO.Instance.AIWalkToPoint(pointToGrabFrom));
		
		AO.Instance.Face(AO.player.name, dirToFace );
		
		
		AO.Instance.StopCharacterAutoWalkAnimation(AO.player);
		
		currentlyPushingOrPulling = true;
		
		objectPushingPulling = ObjectToPushPull;
		
		if(ObjectToPushPull.GetComponent<Baseline>()){
		    ObjectToPushPull.GetComponent<Baseline>().enabled = true;
		}
		
		// The original parent is stored so releasing can put the object back under it.
		previousParent = ObjectToPushPull.parent;
		// Making the object a child of the player lets it move along with the player.
		ObjectToPushPull.parent = AO.player.transform;
		if(AO.player.name=="Bik"){
			PopUpButton("InventoryBorder_Bik");
		}else{
			PopUpButton("InventoryBak_Ammut");
		}
		SeqToRunAfter = seqToRunAfter;
		
	}
	
	public static void PopUpButton(string borderName){
		GameObject releaseMetalScreenButton = (GameObject) Instantiate( Resources.Load("PreFabs/PopUps/ReleaseObjectFromPushPull", typeof(GameObject)) );
		releaseMetalScreenButton.name = "ReleaseObjectFromPushPull";
		releaseMetalScreenButton.transform.parent = AO.pCam.transform;
		
		
		// Height on screen: 10% up from the bottom of the camera view.
		float releaseRoomMetalScreenButtonMargin = AO.pCam.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 0.0f)).y;
		releaseMetalScreenButton.transform.localPosition = new Vector3(0f, -77f, 24);		// I used this prefab to position it down there, probably easier just to re-position it there
		// The world y is overwritten, keeping only the local x and z from the line above.
		releaseMetalScreenButton.transform.position = new Vector3(releaseMetalScreenButton.transform.position.x, releaseRoomMetalScreenButtonMargin, releaseMetalScreenButton.transform.position.z);
	}
	
	public static void ReleaseNoSequence(){
		// Returning early when not holding anything prevents a null objectPushingPulling and a
		// second restore.
		if (!currentlyPushingOrPulling) return;

		currentlyPushingOrPulling = false;
		
		objectPushingPulling.parent = previousParent;				// this is no longer a child of the player  
		if(objectPushingPulling.GetComponent<Baseline>()){
		    objectPushingPulling.GetComponent<Baseline>().enabled = true;
		}

		AO.Instance.StopCharacterAnim(AO.player);
		AO.Instance.StartCharacterAutoWalkingAnimation(AO.player);
		
		// Found by the name that PopUpButton gave it.
		Destroy(GameObject.Find("ReleaseObjectFromPushPull"));
		
		
	}
	
	public static void Release() {
		if (!currentlyPushingOrPulling) return;
	
		ReleaseNoSequence();
		// Both empty and "none" mean no sequence runs after release.
		if(SeqToRunAfter!= string.Empty && SeqToRunAfter!="none"){
		    SequenceController.Instance.StartSequence(SeqToRunAfter);
		}
	}
	
	public static UnityEngine.Vector2 GetLowerLeftPointFromSprite(Transform objTransform){
		float cx = objTransform.GetComponent<SpriteTranslator>().SpriteRect.xMin;
		float cy = objTransform.GetComponent<SpriteTranslator>().SpriteRect.yMin;
		
		// Converts the sprite's lower-left corner from local to world space; the world z becomes
		// the 2D y.
		Vector3 newPoint= objTransform.TransformPoint(new Vector3(cx, cy,0));
		
		UnityEngine.Vector2 lowerLeftPoint = new UnityEngine.Vector2(newPoint.x, newPoint.z);
		
		return lowerLeftPoint;
	}
	
	// let you disable if they are in the room with a hiding thing so they don't try to hide in 2 things (like doing the one level)
	public static void DisableOrEnableInteractorObjectsInRoom(string roomName, bool enable){
		Transform room = GameObject.Find(roomName).transform;
		
		for(int i=0;i<room.childCount; i++){
			Transform currentRoomObj = room.GetChild(i);
			if(currentRoomObj.GetComponent<Interactor>()){
				// Turns only the colliders on or off, so the objects remain visible.
				currentRoomObj.collider.enabled = enable;
			}
		}
	}
}
