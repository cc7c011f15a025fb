/*
 * Toggles a pause menu on alternate presses. The first press plays the button animation, then
 * freezes time, slides DeadMenu to x=0 and enables touch input. The second press undoes each of
 * these and moves the menu back to x=10000.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AsteroidMenuButton : MonoBehaviour {

	bool triggered;
	
	testTouch touch;
	
	void Start()
	{
		touch = GameObject.Find("Camera2d").GetComponent<testTouch>();
	}
	
  public IEnumerator OnInputDown()
  {
		
		GameObject deadOb = GameObject.Find("DeadMenu");
      if (!triggered)
      {
          animation.Play();
			
			
			// The wait comes before timeScale is set to zero. WaitForSeconds uses scaled time and
			// would never finish once time is frozen.
			yield return new WaitForSeconds(.15f);
			
		Time.timeScale = 0f;
		triggered = true;
		deadOb.transform.localPosition = new Vector3(0, deadOb.transform.localPosition.y, deadOb.transform.localPosition.z);
			
			touch.enabled = true;
      }
      else
      {
			
			
			// Touch input is turned off before time resumes, so it is only active while the game
			// is paused.
			touch.enabled = false;
          

			Time.timeScale = 1f;
						
			triggered = false;
			deadOb.transform.localPosition = new Vector3(10000, deadOb.transform.localPosition.y, deadOb.transform.localPosition.z);
      }
  }

}
