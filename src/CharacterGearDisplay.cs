using UnityEngine;
using System.Collections;

//Sits on a character's "GearItem" child and shows the gear item the character wears as its sprite
public class CharacterGearDisplay : MonoBehaviour 
{
	private SpriteTranslator sp;
	
	void Awake()
	{
		sp = GetComponent<SpriteTranslator>();
	}
	
	public void NewGearItem(string itemName)
	{
		sp.SetSprite(itemName);
		sp.enabled = true;
	}
	
	public void TurnOffGearItem()
	{
		sp.enabled = false;
	}
}
