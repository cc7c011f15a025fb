/*
 * Cooks the sandwich in the engine. Tatenen's milling is paused and he steps aside while the
 * player walks to the hatch. The hatch then closes over the sandwich, cooking sounds and a ding
 * play, and the hatch reopens with particles. Finally the sandwich on the tray is swapped for a
 * cooked sandwich and a metal tray.
 */
using UnityEngine;
using System.Collections;


public class CookSandwich : DefaultEventSequence {	
	
	
	private IEnumerator cook(){
		
		AO.MouseWaitIcon(true);
		
		 Tatenen_MilllingAboutInEngineRoom milling=GameObject.Find("TatenenTarget").GetComponent<Tatenen_MilllingAboutInEngineRoom>();
		
		milling.pause=true;
		
		AO.Instance.NPCWalkToPointNoYield(new Vector3(600,2,-500),"Tatenen");
		
		yield return StartCoroutine(AO.Instance.movetopointfunction(new Vector3(744.600f ,2,-504 ),false, true ,GameObject.Find ("EngineHatch"), true));
		
		AO.MouseWaitIcon(true);
		
		GameObject hatch=GameObject.Find ("EngineHatch");
		
		// Only opens the hatch when the toggle sequence reports it closed; otherwise it is taken
		// as already open.
		if(!EngineHatchOpenClose.Instance.doorOpen){
			AO.PlayAudioClip("Sounds/EngineHatchBriberioOpenClose");
			yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchOpenSpot").transform.position, 20f));
		}
		
		yield return new WaitForSeconds(2);
		
		AO.PlayAudioClip("Sounds/EngineHatchBriberioOpenClose");
		yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchCloseSpot").transform.position, 20f));
		
		AO.PlayAudioClip("Sounds/CookingSandwich", 0.5f);
		
		yield return new WaitForSeconds(4);
		
		yield return StartCoroutine(AO.PlayAudioClipYield("Sounds/Ding2D", 1f));
		
		yield return new WaitForSeconds(2);
		
		ParticleSystem particles=GameObject.Find("CookingParticlesEngine").particleSystem;
		
		particles.Play();
		
		AO.PlayAudioClip("Sounds/EngineHatchBriberioOpenClose");
		yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchOpenSpot").transform.position, 20f));
		
		yield return new WaitForSeconds(3);
		
		particles.Stop();

		// doorOpen still holds its earlier value here, because this sequence never changes it. So
		// the hatch closes again only if it started closed.
		if(!EngineHatchOpenClose.Instance.doorOpen){
		AO.PlayAudioClip("Sounds/EngineHatchBriberioOpenClose");
		yield return StartCoroutine(AO.Instance.MoveObjTowards(hatch.transform, GameObject.Find ("EngineHatchCloseSpot").transform.position, 20f));
		}
		
		AO.inventory.loseinv("SandWichOnTray");
		
		AO.inventory.addinv(new string[]{"CookedSandwich","metalTray"});
		
		
		AO.Instance.AIWalkToPointNoYield(new Vector3(744.600f ,2,-604 ));
		
		// Resumes Tatenen's milling, which was paused at the start.
		milling.pause=false;
		AO.MouseWaitIcon(false);
	}
	
	
}
