/*
 * Turns an object into a hiding spot: a press walks to the sibling HidingPoint and asks
 * HidingControl to hide behind this object, and hovering shows a Hide prompt.
 */
using UnityEngine;

public class CubeHide : MonoBehaviour {

	private Transform hidePointTrans;
	private HidingControl hidingCon;
	
	void Start(){

		// HidingPoint must be a child of this object's parent.
		hidePointTrans = transform.parent.Find("HidingPoint");
		hidingCon = AO.player.GetComponent<HidingControl>();
	}
	
	public void OnInputDown(){
		
		// Pressing the object already hidden behind does nothing.
		if(hidingCon.isHiding && hidingCon.currentlyHidingBehindObject == gameObject){
		
			return;
		}

		// Cancel first, because the Hide coroutine exits at once while isHiding is true, which
		// would block hiding behind a new object.
		hidingCon.CancelHide();
		SoundEffects.PlayClickSound();

		AO.Instance.AIWalkToPointNoYield( hidePointTrans.position );

		hidingCon.TryHiding( gameObject );
		
		InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
	}
	
	void OnInputUp(){
		
	}
	
	void OnInputEnter(){
		
		if(!AO.cursor.noClickevent){
			InteractorController.Instance.StartCoroutine(InteractorController.Instance.Hover("Hide", true));
		}
	}
	
	void OnInputExit(){
		
		if(!AO.cursor.noClickevent){
			InteractorController.Instance.StartCoroutine(InteractorController.Instance.StopHover());
		}
	}
}
