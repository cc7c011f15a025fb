/*
 * Throws Bik's knife at the boss. It removes the knife item, shows the knife sprite and moves the
 * knife holder toward a point 25 above the boss over one second. The sprite spins throughout that
 * move. After a blip it moves the knife to 7 left of the boss in a quarter second, blips again and
 * hides the sprite.
 */
using UnityEngine;
using System.Collections;

public class ThrowKnifeBoss : DefaultEventSequence
{
	IEnumerator throwknife(){
		Inventory.Instance.loseinv("unsharpknife");
		AO.TurnOnSprite("knifeSprite");
		Vector3 bossPos = GameObject.Find("BossWithWeapon").transform.position;
		Transform knife = GameObject.Find("knifeOnBik").transform;
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(bossPos.x, bossPos.z+25), knife.gameObject,1));
		float boss = Time.time + 1;
		// The loop spins the sprite for the same one second that the unyielded move takes, so the
		// spin and the flight end together.
		while (Time.time < boss) {
			Rotate.RotateForCoRoutine(new Vector3(0, 0, 1), 120, knife.Find("knifeSprite"));
			yield return null;
		}
		SoundEffects.PlayAudioClip("Sounds/shortblip");
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(bossPos.x-7, bossPos.z), knife.gameObject,0.25f));
		SoundEffects.PlayAudioClip("Sounds/shortblip");
		AO.TurnOffSprite("knifeSprite");
	}

	//Completes before intercamera transitioning is complete
	public override IEnumerator SequenceEnd(){
		yield return null;
	}
}
