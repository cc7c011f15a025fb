using UnityEngine;
using System.Collections;


/// <summary>
/// Plays the sandwich-eating celebration. It marks the sandwich puzzle done, finds and enables the
/// sandwich-time sprites, starts two blink coroutines and swaps the background music for a jingle
/// for 20 s. Afterwards it disables every sprite under SandWichTime and resumes the old music from
/// where it stopped, with a 5 s volume fade. It then removes the cooked sandwich and records that
/// it was eaten. Both blink loops share the blinking flag, which is cleared before they are stopped
/// by name.
/// </summary>
public class EatSandwich : DefaultEventSequence {	
	
	private SpriteTranslator BigSandwitch;
	private SpriteTranslator OrangeBak;
	private SpriteTranslator OrangeStar;
	private SpriteTranslator ReallyTinySandiches;
	private SpriteTranslator YellowStar;
	private SpriteTranslator TinySandwiches;
	
	private exSpriteFont text;
	
	private bool blinking;
	
	private IEnumerator eat(){
		
		AO.MouseWaitIcon(true);
		
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.completedSandwichPuzzle, true);
		
		yield return null;
		
		
		text=GameObject.Find("SandwichTimeText").GetComponent<exSpriteFont>();
		
		BigSandwitch=GameObject.Find("BigSandWich").GetComponent<SpriteTranslator>();
		OrangeBak=GameObject.Find("OrangeBak").GetComponent<SpriteTranslator>();
		OrangeStar=GameObject.Find("OrangeStar").GetComponent<SpriteTranslator>();
		ReallyTinySandiches=GameObject.Find("ReallyTinySandwiches").GetComponent<SpriteTranslator>();
		YellowStar=GameObject.Find("YellowStar").GetComponent<SpriteTranslator>();
		TinySandwiches=GameObject.Find("TinySandwiches").GetComponent<SpriteTranslator>();
		
		BigSandwitch.animation.Play();
		ReallyTinySandiches.animation.Play();
		TinySandwiches.animation.Play();
		
		TinySandwiches.enabled=true;
		BigSandwitch.enabled=true;
		OrangeBak.enabled=true;
		ReallyTinySandiches.enabled=true;
		
		// Started by name so that StopCoroutine with the same strings can end them later.
		StartCoroutine("BlinkText");
		StartCoroutine("Blink");
		
		
		AudioSource backgroundMusic=GameObject.Find("Background Music").audio;
		// Saves the playback position so the music can resume where it was stopped.
		float backgroundPausedTime=backgroundMusic.time;
		backgroundMusic.Stop();
		
		
		AO.PlayAudioClip("Music/SandwichHeaven");
		
		yield return new WaitForSeconds(20f);
		
		BigSandwitch.animation.Stop();
		ReallyTinySandiches.animation.Stop();
		TinySandwiches.animation.Stop();
		
		text.enabled=false;
		
		foreach(Transform trans in GameObject.Find("SandWichTime").transform){
			
			if(trans.GetComponent<SpriteTranslator>()!=null){
				trans.GetComponent<SpriteTranslator>().enabled=false;
				}
			
			
		}
		
		backgroundMusic.Play();
		// Position is restored after Play, and volume is zeroed so the music fades back in over 5
		// s.
		backgroundMusic.time=backgroundPausedTime;
		backgroundMusic.volume=0;
		iTween.AudioTo(backgroundMusic.gameObject, 1f, 1f, 5);
		blinking=false;
		AO.MouseWaitIcon(false);
		
		
		AO.inventory.loseinv("CookedSandwich");
		
		ObjectstatesBriberio.Instance.eatenSandwich=true;
		
		StopCoroutine("BlinkText");
		StopCoroutine("Blink");
		
	}
	
	private IEnumerator Blink(){
		blinking=true;
		
		// Each cycle takes 0.4 s: yellow star on, orange on, orange off, yellow off.
		while(blinking){
			
			yield return new WaitForSeconds(0.1f);	
			
			YellowStar.enabled=true;
			
			yield return new WaitForSeconds(0.1f);	
			
			OrangeStar.enabled=true;
			yield return new WaitForSeconds(0.1f);	
			OrangeStar.enabled=false;
			yield return new WaitForSeconds(0.1f);	
			YellowStar.enabled=false;
		
			
		}
		
	}
	
	private IEnumerator BlinkText(){
		blinking=true;
		
		// The text is hidden for 0.5 s, then shown for 1.5 s, giving a 2 s cycle.
		while(blinking){
			
			yield return new WaitForSeconds(0.5f);	
			
			text.enabled=true;
			
			yield return new WaitForSeconds(1.5f);	
			
			text.enabled=false;
			
		
			
		}
		
	}
	
}
