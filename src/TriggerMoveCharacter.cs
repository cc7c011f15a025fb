/*
 * Walks the player to a set point on entering the trigger, with the behavior picked by the
 * triggerOnce and allowpast flags, and saves those flags and points. With both false, entries
 * alternate between moveto and movetoreturn. With triggerOnce alone, every entry walks to moveto
 * and then starts a dialogue step named after this object. With both true, entries only toggle
 * triggered.
 */
using UnityEngine;
using System.Collections;

public class TriggerMoveCharacter : MonoBehaviour {

	public Vector3 moveto;
	public Vector3 movetoreturn;
	/// <summary>
	/// triggerOnce makes every entry repeat the moveto walk instead of toggling.
	/// </summary>
	public bool triggerOnce = false;
	public bool triggered = false;
	public bool allowpast = false;
	public float waitseconds = 1;
	
	void OnEnable(){
		SaveSystemV1.SaveEarly +=Save;
		SaveSystemV1.LoadEarly +=Restore;
	}
	
	void OnDisable(){
		SaveSystemV1.SaveEarly -=Save;
		SaveSystemV1.LoadEarly -=Restore;
	}
	
	void Save(){
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggered");
		ES2.Save(allowpast, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"allowpast");
		ES2.Save(triggerOnce, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggerOnce");
		ES2.Save(movetoreturn, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetoreturn");
		ES2.Save(moveto, SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"moveTo");
	}
	
	/// <summary>
	/// Each key must match its suffix in Save, including the casing of moveTo.
	/// </summary>
	void Restore(){
		triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggered");
		allowpast = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"allowpast");
		triggerOnce = ES2.Load<bool>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"triggerOnce");
		moveto = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"moveTo");
		movetoreturn = ES2.Load<Vector3>(SaveSystemV1.Instance.saveFile+"?tag="+gameObject.name+"movetoreturn");
	}
	
	IEnumerator OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag == "Player" && triggered == false && triggerOnce == false && allowpast == false){
			triggered = true;
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(moveto);
			// The icon is cleared after a fixed waitseconds rather than when the walk ends.
			yield return new WaitForSeconds(waitseconds);
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			AO.MouseWaitIcon(false);
		}else if(obj.gameObject.tag == "Player" && triggered == true && triggerOnce == false && allowpast == false){
			triggered = false;
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(movetoreturn);
			yield return new WaitForSeconds(waitseconds);
			AO.gamePointer.GetComponent<CustomCursor>().mouseHoveringOverObject = false;
			AO.MouseWaitIcon(false);
		}else if(obj.gameObject.tag == "Player" && triggerOnce == true && allowpast == false){
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(moveto);
			// Here the routine waits for waitMoveExact to finish instead of a fixed time.
			yield return StartCoroutine(AO.Instance.waitMoveExact(obj.gameObject));
			AO.MouseWaitIcon(false);
			StartCoroutine(AO.controlcenter.GetComponent<InteractionDialogue>().movecharacter(gameObject.name));
		}else if(obj.gameObject.tag == "Player" && triggerOnce == true && triggered == false && allowpast == true){
			triggered = true;
		}else if(obj.gameObject.tag == "Player" && triggerOnce == true && triggered == true && allowpast == true){
			triggered = false;
		}	
	}
}
