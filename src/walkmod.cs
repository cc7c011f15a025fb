/*
 * Debug tuning aid: each press of O or P lowers or raises the walk animation speed modifier on the
 * object named Ammut by 0.005. This object's sprite font shows the current value every frame.
 */
using UnityEngine;

public class walkmod : MonoBehaviour
{
	private exSpriteFont spFont;
	private CharacterWalkingAnimation ammutwalk;

	void Start ()
	{
		ammutwalk = GameObject.Find("Ammut").GetComponent<CharacterWalkingAnimation>();
		
		spFont = GetComponent<exSpriteFont>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.O))
		{
			ammutwalk.animSpeedModifier -= 0.005f;
		}
		
		if (Input.GetKeyDown(KeyCode.P))
		{
			ammutwalk.animSpeedModifier += 0.005f;
		}
		spFont.text = "Walk Animation Frame Speed Modifier \n p to increase, o to decrease: " + ammutwalk.animSpeedModifier.ToString();
	}
}
