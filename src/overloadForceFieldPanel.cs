/*
 * Overloads the force field access panel with the battery. An explosion sound plays and the
 * battery sprite shows with two spark particle systems. After two seconds the battery leaves the
 * inventory and the zoomed panel is closed. AfterExit starts the "LetOutAmmutandTat" sequence.
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class overloadForceFieldPanel : DefaultEventSequence 
{
	IEnumerator overload()
	{
		AO.MouseWaitIcon(true);
		AO.PlayAudioClip("Sounds/explosion1");
		GameObject bat = GameObject.Find("BatteryOnAccessPanel");
		bat.GetComponent<SpriteTranslator>().enabled = true;
		bat.transform.Find("electrify1").GetComponent<ParticleSystem>().Play();
		bat.transform.Find("electrify2").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2);
		AO.inventory.loseinv("fullbatteryBikInv");
		yield return StartCoroutine(GameObject.Find("ForceFieldAccessPanelZoomed").GetComponent<ZoomedInteractionToggle>().Off());
		AO.MouseWaitIcon(true);
	}
	
	public override void AfterExit()
	{
		SequenceController.Instance.StartSequence("LetOutAmmutandTat");
	}
}
