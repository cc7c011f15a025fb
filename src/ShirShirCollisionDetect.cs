/*
 * Detects the monster touching Ammut and tracks Ammut's health, which is static and so shared by
 * all instances. Each hit plays a distortion effect and the player's Hit for half a second. While
 * health remains, a hit takes one point, shortens the dash meter, and turns Ammut's collider off
 * for 3 seconds before the hitting guard clears. A hit at zero health stops the monster, resets
 * health and starts "EatenByShirShir".
 */
using UnityEngine;
using System.Collections;

public class ShirShirCollisionDetect : MonoBehaviour {

	static int ammutHealth; 

	ShirShirMovement movementScript; 
	SpriteFontTranslator healthInd; 
	bool hitting = false; 

	// Use this for initialization
	void Start () 
	{
		movementScript = transform.parent.GetComponent<ShirShirMovement>(); 
		healthInd = GameObject.Find("AmmutHealthMeter").GetComponent<SpriteFontTranslator>(); 

		ResetHealth(); 
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.name == "Ammut" && !hitting)
		{
			hitting = true; 
			AmmutHit(); 
		}
	}

	void AmmutHit()
	{
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect,1f)); 

		// Health goes 3, 2, 1, 0 over three hits, and a fourth hit at zero is fatal.
		if(ammutHealth>0)
		{
			StartCoroutine(delayCollider()); 
			ammutHealth--; 
			if(ammutHealth == 2)
			{
				healthInd.text = "---"; 
			}
			else if(ammutHealth == 1)
			{
				healthInd.text = "--"; 
			}
			else if(ammutHealth == 0)
			{
				healthInd.text = "-"; 
			}
		}
		else
		{
			AmmutDead(); 
		}
		StartCoroutine(AO.player.GetComponent<SpriteTranslator>().Hit(.5f)); 
	}

	IEnumerator delayCollider()
	{
		AO.player.collider.enabled = false; 
		yield return new WaitForSeconds(3f); 
		hitting = false; 
		AO.player.collider.enabled = true; 

	}

	void ResetHealth()
	{
		ammutHealth = 3; 
		healthInd.text = "----"; 
	}

	void AmmutDead()
	{
		movementScript.StopMovement(); 
		ResetHealth(); 
		SequenceController.Instance.StartSequence("EatenByShirShir"); 
		GameObject.Find("AmmutHealthMeterText").GetComponent<TextButtonBase>().Hide(); 
		print("Dead"); 
	}
}
