/*
 * Makes the armed boss fire in bursts of three until StopSeq is called. setup caches the boss
 * weapon and the shield. AfterExit starts the loop, and each shot first waits out any running
 * sequence.
 */
using UnityEngine;
using System.Collections;

public class BossFireAtBik : DefaultEventSequence {
	FireBlasterTimer bossFire;
	BikShieldStatus bikShield;
	float firstWait = 3;
	bool playerAlive = true;
	IEnumerator setup(){
		yield return null;
		bossFire = GameObject.Find("BossWithWeapon").GetComponent<FireBlasterTimer>();
		bikShield = GameObject.Find("BikShield").GetComponent<BikShieldStatus>();
	}

	public override IEnumerator SequenceEnd (){
		yield return null;
	}

	
	public override void AfterExit (){
		StartFireSeq();
	}

	IEnumerator FireSequence(){
		playerAlive = true;
		yield return null;
		AO.Instance.Face("BossWithWeapon",AO.FacingDir.Left);
		// One burst: firstWait, shot, 2 seconds, shot, 1 second, shot. With no sequence running a
		// cycle takes 6 seconds by default, or 4.5 after StartFireSeqSmallerWait.
		while(playerAlive==true){
			yield return new WaitForSeconds(firstWait);
			while(SequenceController.Instance.sequenceRunning){
				yield return null;			
			}
			Fire();

			yield return new WaitForSeconds(2);
			while(SequenceController.Instance.sequenceRunning){
				yield return null;			
			}
			Fire();
			yield return new WaitForSeconds(1);

			while(SequenceController.Instance.sequenceRunning){
				yield return null;			
			}
			Fire();
		}
		
	}
	public void StartFireSeq(){
		// Started by name so that StopCoroutine("FireSequence") in StopSeq can stop it.
		StartCoroutine("FireSequence");
	}
	public void StartFireSeqSmallerWait(){
		firstWait=1.5f;
		StartCoroutine("FireSequence");
	}


	public void Fire(){
		GameObject target;
		string killstring;
		// bossFire and bikShield are set by setup, so Fire must not run before it. If the shield
		// collider is on, the shield is hit with an empty kill string; otherwise the player is
		// targeted with KillByBossBlaster.
		if(bikShield.collider.enabled==true){
			killstring = string.Empty;
			target = GameObject.Find("BikShield");
		}else{
			killstring = "KillByBossBlaster";
			target = AO.player;
		}
		bossFire.SetTarget(target,killstring);
		bossFire.FireLaser();
	}
	public void StopSeq(){
		playerAlive = false;
		StopCoroutine("FireSequence");
	}
}
