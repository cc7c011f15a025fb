/*
 * Brings Ammut into play. enableAmmut enables the character one frame in. AfterExit untags the
 * full battery, moves the debris under GarbageArea, and gives control and a metal tray to Ammut
 * with Bik following. It then starts the station countdown and schedules an autosave.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmmutDropsIn : DefaultEventSequence 
{	
	IEnumerator enableAmmut()
	{
		yield return null;
		AO.EnableCharacter("Ammut");
	}
	
	IEnumerator temploadchasestate()
	{
		yield return null;
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
	}
	
	public override void AfterExit()
	{
		AO.MouseWaitIcon(true);
		GameObject.Find("LifterBatteryFull").tag = "Untagged";
		AO.TurnOffTriggerCollider("DebrisOnTalandra");
		GameObject.Find("DebrisOnTalandra").transform.parent = GameObject.Find("GarbageArea").transform;
		
		AO.Instance.SwitchPlayerControl(AO.Players.Ammut);
		Inventory.Instance.addinvSTART("metalTray");
		AO.Instance.Follow("Bik", "Ammut");
		
		StartCoroutine(ObjectstatesBasteOrbitingStation.Instance.TimerCountdown());
		ObjectstatesBasteOrbitingStation.Instance.TimerStarted = true;
		StartCoroutine(waitsave());
	}
	
	/// <summary>
	/// Waits two frames so the changes made in AfterExit are in place before AutoSaveNoYield
	/// records them, then drops the wait icon raised there.
	/// </summary>
	IEnumerator waitsave()
	{
		yield return null;
		yield return null;
		SaveSystemV1.Instance.AutoSaveNoYield("DistractionOnStation");
		AO.MouseWaitIcon(false);
	}
}
