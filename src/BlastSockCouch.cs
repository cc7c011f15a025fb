/*
 * Scripts the possessed-sock scene. Ammut either walks to a fixed spot, or a sock hops toward him
 * first. Another step has the six possessed socks swarm his position and eat him, ending in the
 * death menu. The sock's squash animation runs as its own coroutine that loops while the shared
 * animating flag is true, so the code moving the sock must clear that flag once the sock arrives.
 * A further step fires the player's blaster at the last clicked interactor and then fades that
 * object out.
 */
using UnityEngine;
using System.Collections;


public class BlastSockCouch : DefaultEventSequence {	
	
	/// <summary>
	/// Player's ground position, taken by movesocks as (x, z). MoveSock aims each sock at this
	/// point plus its offset.
	/// </summary>
	private Vector2 ammutPos;
	
	/// <summary>
	/// Keeps animateSock looping. It is set true when that loop starts and cleared by walkDecide
	/// after the sock's two moves finish.
	/// </summary>
	private bool animating;
	
	
	
	private IEnumerator walkDecide(){
		
		// Clicking the sock itself only walks Ammut to it. Any other active object makes the sock
		// move toward him first.
		if(InteractionDialogue.activeObjectName == "sock")
		{
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2 (590f, 119)));
			
			yield return null;
			
			AO.Instance.Face("Ammut", AO.FacingDir.Right);
			
			yield return null;
		}
		else
		{
			
			GameObject sock=GameObject.Find("sockAmmutsRoom");
			
			// Started without yield, so the squash animation runs alongside the two lerped moves
			// below, which take 2 s and then 3 s.
			StartCoroutine(animateSock());
			
			yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(sock.transform, new Vector2 (552, -70), 2f));
			yield return StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(sock.transform, new Vector2 (608, 4), 3f));
			
			animating=false;
			
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2 (541f, 6)));
			
			yield return null;
			
			AO.Instance.Face("Ammut", AO.FacingDir.Right);
			
			yield return null;
		}
	}
	
	
	private IEnumerator animateSock()
{
SpriteTranslator sockSp=GameObject.Find("sockAmmutsRoom").GetComponent<SpriteTranslator>();
animating=true;
// Alternates horizontal scale between 0.7 and 1 every 0.4 s and plays the move sound on each
// change, so one full cycle takes 0.8 s.
while(animating){
sockSp.scale=new Vector2(0.7f,1);

SoundEffects.PlayAudioClip("Sounds/sockMove",0.3f);

yield return new WaitForSeconds(0.4f);
sockSp.scale=new Vector2(1,1);
SoundEffects.PlayAudioClip("Sounds/sockMove",0.3f);
yield return new WaitForSeconds(0.4f);
}
}
	
	
	/// <summary>
	/// Waits for the player's blaster shot at the clicked object, passing that object's tag. It
	/// then fades the object's sprite over half a second.
	/// </summary>
	private IEnumerator Fire(){
	
		GameObject targ=InteractionDialogue.Instance.lastClickedInteractor.gameObject;
		
		yield return AO.Instance.StartCoroutine(AO.player.GetComponent<FireBlasterPlayerScript>().FireDuringSequence(targ,targ.tag));
		
		InteractionDialogue.Instance.lastClickedInteractor.GetComponent<SpriteTranslator>().FadeOutSprite(0.5f);
	}
	
	
	
	
	
	
	
	
	
	private IEnumerator movesocks(){
		ammutPos = new Vector2(AO.player.transform.position.x, AO.player.transform.position.z);
		
		PlaySockAnis();
		
		// Each move starts without waiting, so all six socks travel at once, taking between 3.5
		// and 6 s.
		MoveSock("1", 4f, new Vector2(5, 0));
		MoveSock("2", 5f, new Vector2(-5, 0));
		MoveSock("3", 6f, new Vector2(2, 1));
		MoveSock("4", 3.5f, new Vector2(-3, 2));
		MoveSock("5", 4.5f, new Vector2(0, 0));
		MoveSock("6", 3.7f, new Vector2(4, 1));
		
		// The eaten sprite swaps in after 4 s, before the slowest socks (5 and 6 s) have arrived.
		yield return new WaitForSeconds(4f);
		
		AO.TurnOffSprite("Ammut");
		
		AO.TurnOnSprite("AmmutEatenBottom");
		iTween.ShakePosition(GameObject.Find("AmmutEatenBottom"), new Vector3(1,1,1), 3);
	
		SoundEffects.PlayAudioClip("Sounds/EatenBySocks");
		
		AO.Instance.PlaySpriteAnimation("AmmutEatenBottom", "AmmutEatenBottom");
		
		 yield return new WaitForSeconds(2f);
				
				AO.Instance.FadeOut(1f);
				
				yield return new WaitForSeconds(1f);
				
				MainMenuEx2d.Instance.deathMenu();
	}
	
	private void PlaySockAnis(){
		
		// Covers PossesedSock1 through PossesedSock6.
		for(int a=1; a<7; a++){
			AO.Instance.PlaySpriteAnimation("PossesedSock" + a.ToString(), "PossesedSock");
		}
		
	}
	
	private void MoveSock(string sockNum, float time, Vector2 offset){
		
		StartCoroutine(AO.Instance.MoveObjectOverTimeLerp(GameObject.Find("PossesedSock" + sockNum).transform, new Vector2(ammutPos.x + offset.x, ammutPos.y + offset.y), time)) ;
	}
	
}
