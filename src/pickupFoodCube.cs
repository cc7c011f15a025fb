/*
 * Has Bik take a food square from the dispenser and has a new one appear. waitingForNewFood acts
 * as a guard: it is set on entry and cleared only once the replacement cube shows, so using the
 * cube during the run does nothing.
 */
using UnityEngine;
using System.Collections;

using Melrirex.GameSystems.Sequences;

public class pickupFoodCube : DefaultEventSequence 
{
	IEnumerator pickup()
	{
		if(!ObjectstatesUFOInternal.Instance.waitingForNewFood)
		{
			ObjectstatesUFOInternal.Instance.waitingForNewFood = true;
			GameObject foodCube = GameObject.Find("FoodSquare");
			
			AO.MouseWaitIcon(true);
			AO.Instance.AIWalkToPointNoYield(foodCube.transform.position);
			yield return StartCoroutine(AO.Instance.WaitForCharacterToMove("Bik"));
			AO.Instance.Face("Bik","Top");
			AO.inventory.addinv("foodsquare");
			foodCube.GetComponent<SpriteTranslator>().enabled = false;
			yield return new WaitForSeconds(0.4f);
			
			// Bik walks to a point 40 units back on Z from the clicked target before the dispenser
			// changes state and a new cube appears.
			yield return StartCoroutine(AO.Instance.AIWalkToPoint(AO.mouseTarget.transform.position - new Vector3(0,0,40)));
			GameObject.Find("FoodDispenser").GetComponent<Interactor>().objectState = 2;
			yield return new WaitForSeconds(0.7f);
			AO.PlayAudioClip("Sounds/UFO Internal/FoodDispenserCreationSound");
			foodCube.GetComponent<SpriteTranslator>().enabled = true;
			ObjectstatesUFOInternal.Instance.waitingForNewFood = false;
			AO.MouseWaitIcon(false);
		}
		yield return null;
	}
}
