/*
 * A fire button for the probe hack game. A press asks the parent ProbeHackMasterCon to fire a
 * projectile whose colour depends on the button's name, then blocks this button for 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class ProbeHackFireButton : MonoBehaviour {

	private bool canFire = true;
	private ProbeHackMasterCon masterCon;
	private static System.Collections.Generic.Dictionary<string, int> bta = null;

	// Use this for initialization
	void Start () {
		masterCon = transform.parent.GetComponent<ProbeHackMasterCon>();
	}

	void OnInputDown()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
		{
			Fire();
		}
	}
	
	void OnInputEnter()
	{
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile)
		{
			Fire();
		}
	}
	
	/// <summary>
	/// There are two gates: this button's own cooldown plays one click, and the master's _canFire
	/// plays three. Names other than HackButton1 to HackButton3 still play the fire sound and start
	/// the cooldown without firing.
	/// </summary>
	void Fire()
	{
		if(!canFire)
		{
			AO.PlayAudioClip("Sounds/RadarSelect");
			return;
		}
		if(!masterCon._canFire)
		{
			StartCoroutine(ErrorSound());
			return;
		}
		//sound fire
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive1");
		switch(name)
		{
		case "HackButton1":
			masterCon.FireProjectile(ProbeHackEnemy.EnemyColors.purple);
			break;
		case "HackButton2":
			masterCon.FireProjectile(ProbeHackEnemy.EnemyColors.yellow);
			break;
		case "HackButton3":
			masterCon.FireProjectile(ProbeHackEnemy.EnemyColors.blue);
			break;
		}

		canFire = false;
		StartCoroutine(CoolDown());
	}

	IEnumerator CoolDown()
	{
		yield return new WaitForSeconds(0.2f);
		canFire = true;
	}

	IEnumerator ErrorSound()
	{
		AO.PlayAudioClip("Sounds/RadarSelect");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/RadarSelect");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/RadarSelect");
	}
}
