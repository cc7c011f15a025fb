/*
 * Blinks a sprite-font warning while triggered and saves that flag early in each save. On load it
 * clears the flag, waits a second, reloads it, and then restarts blinking or hides the text.
 */
using UnityEngine;
using System.Collections;

public class warningBlinking : MonoBehaviour {

	public bool triggered;
	
	void OnEnable() {
		
	    SaveSystemV1.SaveEarly += Save;
	    SaveSystemV1.LoadEarly += Restore;
	    	
	}
	
	void OnDisable() {
		SaveSystemV1.SaveEarly -= Save;
	    SaveSystemV1.LoadEarly -= Restore;
	}
	
	
	public IEnumerator blink() {
		
		// Each cycle is on 0.2 s, off 0.2 s, on 1 s and off 0.2 s, 1.6 s in all. The flag is
		// checked only at the end of a cycle, so clearing it stops the blinking after the current
		// cycle.
		while(triggered) {
		
		GetComponent<exSpriteFont>().enabled = true;
		yield return new WaitForSeconds(.2f);
		GetComponent<exSpriteFont>().enabled = false;
		yield return new WaitForSeconds(.2f);
		GetComponent<exSpriteFont>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		GetComponent<exSpriteFont>().enabled = false;
		yield return new WaitForSeconds(.2f);
			
			if (!triggered) {
				
				break;
							
			}
		
		}
		
	}
	
	void Save() {
		
		ES2.Save(triggered, SaveSystemV1.Instance.saveFile +"?tag=" + gameObject.name + "triggered");
		
	}
	
	void Restore() {
		
		// Cleared at once so a running blink loop that checks during the one-second wait sees
		// false and ends.
		triggered = false;
		
		StartCoroutine(RestoreContinue());
	}
	
	IEnumerator RestoreContinue() {
		
		yield return new WaitForSeconds(1.0f);
		
		triggered = ES2.Load<bool>(SaveSystemV1.Instance.saveFile +"?tag=" + gameObject.name + "triggered");
		
		if (triggered) {
			
			StartCoroutine(blink());
		}
		else {
				
			GetComponent<exSpriteFont>().enabled = false;
				
		}
		
	}
	
}
