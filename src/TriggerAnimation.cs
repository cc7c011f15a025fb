/*
 * Plays or reverses an animation clip when the player enters the trigger, walks the character to a
 * set point, and keeps that state across saves. With allowpast set, entries alternate: the first
 * plays the clip forward and walks to moveto, and the next plays it backward, walks to
 * movetoreturn and can send a message named by functionToCall. Without allowpast, each entry walks
 * to movetonopass and starts a dialogue step keyed by this object's name. Save and Restore hook
 * the early save and load events and must use matching keys.
 */
using UnityEngine;
using System.Collections;

public class TriggerAnimation : MonoBehaviour {

	public bool triggered = false;
	public bool allowpast;
	public Vector3 moveto;
	public Vector3 movetoreturn;
	public Vector3 movetonopass;
	/// <summary>
	/// Clip length in seconds, read once in Start and used as the wait before the icon is cleared.
	/// </summary>
	float animlength;
	public GameObject animationObject;
	public string animationclip;
	public bool waitIcon = true;
	public string functionToCall = "None";
	
	
	void OnEnable(){
		SaveSystemV1.SaveEarly +=Save;
		SaveSystemV1.LoadEarly +=Restore;		
	}
	
	void OnDisable(){
		SaveSystemV1.SaveEarly -=Save;
		SaveSystemV1.LoadEarly -=Restore;
	}
	
	void Start () {
		animlength = animationObject.animation[animationclip].length;
	}
	
	void Save(){
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAni");
		ES2.Save(allowpast, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"allowpastAni");
		ES2.Save(movetoreturn, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetoreturn");
		ES2.Save(moveto, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"moveTo");
		ES2.Save(movetonopass, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetonopass");
		ES2.Save(waitIcon, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"waitIcon");
	}
	
	void Restore(){
		triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggeredAni");
		allowpast = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"allowpastAni");
		moveto = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"moveTo");
		movetoreturn = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetoreturn");
		movetonopass = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetonopass");
		waitIcon = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"waitIcon");
	}

	IEnumerator OnTriggerEnter(Collider obj){
		// Captured before anything changes, so that if the wait icon was already on, this trigger
		// neither moves the character nor turns the icon off.
		bool wasWaiting = false;
		if(AO.waiting){
			wasWaiting = true;
		}
		if(allowpast){
			if(obj.gameObject.tag == "Player" && triggered == false){
				triggered = true;
				if(!wasWaiting){
					AO.MouseWaitIcon(true);
					AO.Instance.AIWalkToPointNoYield(moveto);
				}
				animationObject.animation[animationclip].speed = 1;
				animationObject.animation[animationclip].time = 0.0f;
				animationObject.animation.Play(animationclip);
				yield return new WaitForSeconds(animlength);
				if(waitIcon && !wasWaiting){
					AO.MouseWaitIcon(false);
				}
			}else if(obj.gameObject.tag == "Player" && triggered == true){
				triggered = false;
				if(!wasWaiting){
					AO.MouseWaitIcon(true);
					AO.Instance.AIWalkToPointNoYield(movetoreturn);
				}
				// A speed of -1 starting at the clip's end plays it backward to its first frame.
				animationObject.animation[animationclip].speed = -1;
				animationObject.animation[animationclip].time = animationObject.animation[animationclip].length;
				animationObject.animation.Play(animationclip);
				yield return new WaitForSeconds(animlength);
				if(waitIcon && !wasWaiting){
					AO.MouseWaitIcon(false);
				}
				// The comparison ignores case, so "None" or "NONE" both skip the message; it is
				// sent only on the return pass.
				if(functionToCall.ToLower() != "none") AO.controlcenter.SendMessage(functionToCall);
			}
		}else{
			if(obj.gameObject.tag == "Player"){
				AO.MouseWaitIcon(true);
				AO.Instance.AIWalkToPointNoYield(movetonopass);
				yield return new WaitForSeconds(1);
				StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().movecharacter(gameObject.name));
			}
		}
	}
}
