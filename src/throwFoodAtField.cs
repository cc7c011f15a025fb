/*
 * Throws Bik's food square at the force field. The throw button is hidden, a food prefab spawns at
 * Bik's food point, and the item leaves the inventory. After a frame, the listed trigger colliders
 * and player walking are switched back on, and the food is sent towards a fixed point. AfterExit
 * allows saving again unless the current state is "HoldingCell5".
 */
using UnityEngine;
using System.Collections;
using Melrirex.GameSystems.Sequences;

public class throwFoodAtField : DefaultEventSequence 
{
	IEnumerator ThrowFood()
	{
		
		AO.MouseWaitIcon(true);
		
		GameObject.Find("ThrowFood").GetComponent<TextButtonBase>().Hide();
		Vector3 foodPos = AO.player.transform.Find("FoodSquareBikPoint").position;
		GameObject foodPrefab = Resources.Load("PreFabs/UFOInternal/FoodOnBik") as GameObject;
		GameObject food = Instantiate(foodPrefab,foodPos,foodPrefab.transform.rotation) as GameObject;
		
		AO.inventory.loseinv("foodsquare");
		
		yield return null;
		
		AO.MouseWaitIcon(true);
		AO.TurnOnTriggerCollider("FoodDispenser");
		AO.TurnOnTriggerCollider("StrangeAlien");
		AO.TurnOnTriggerCollider("Bik");
		AO.TurnOnTriggerCollider("ForceField2");
		AO.TurnOnTriggerCollider("HoldingCellForeFieldControl");
		AO.TurnOnTriggerCollider("HoldingCellForeFieldControlAccessPanel");
		AO.Instance.EnablePlayerCharacterWalking();
		
		// The movement coroutine runs on the food's own FoodCollision component, so it stops if
		// the food object is destroyed.
		food.GetComponent<FoodCollision>().StartCoroutine(AO.Instance.MoveObjTowards(food.transform, new Vector3(2785f, 2, 1126.8f), 350f));
	}
	
	public override void AfterExit()
	{
		if(SceneStatesController.Instance.GetState() != "HoldingCell5")
		{
			SaveSystemV1.Instance.SetAllowSaving(true);
			AO.MouseWaitIcon(true);
		}
	}
}
