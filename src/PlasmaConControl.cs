/*
 * Runs the plasma console memory puzzle. Displaysequence shuffles the button labels into an order,
 * flashes and plays them one by one, then enables the buttons and starts the arrow sweeping.
 * PlasmaConButton reports presses to SuccessButtonPush, which checks each one against
 * indicatorOrder[currentOrder], speeds the arrow up after a hit and restarts the display after
 * three misses. Once every entry has been hit, PushMainButton moves from level 1 to level 2, or on
 * level 2 starts the success sequence. indicatorOrder is only filled by Displaysequence.
 */
using UnityEngine;
using System.Collections;

public class PlasmaConControl : MonoBehaviour {

	/// <summary>
	/// Set by the buttons' trigger callbacks; it is null while the arrow is over no button.
	/// </summary>
	public Transform ArrowOverCurrentButton;
	private SpriteFontTranslator successIndicator;

	private SpriteFontTranslator[] indicatorOrder;

	/// <summary>
	/// currentOrder indexes the next expected entry. currentMoveSpeed starts at 1 and rises with
	/// each hit, so it reaches indicatorOrder.Length + 1 when every entry is done, which is the
	/// value PushMainButton checks.
	/// </summary>
	private int currentOrder = 0;
	private int currentMoveSpeed = 1;
	private int level = 1;

	private int errors = 0;

	public bool mainButtonsForLevelgood = false;

	// Use this for initialization
	public void Start () {
		successIndicator = transform.Find("PlasmaConButton5/label").GetComponent<SpriteFontTranslator>();
	}

	public void SetCurrentButtonArrow(Transform trans)
	{
		ArrowOverCurrentButton = trans;
	}

	public Transform GetCurrentButtonArrow()
	{
		return ArrowOverCurrentButton;
	}

	public void SuccessButtonPush(SpriteFontTranslator spFont)
	{
		iTween cIT = transform.Find("IndicatorLine/IndicatorArrows").GetComponent<iTween>();
		// Labels are compared by reference, so in the level 2 order, where button 1's label
		// appears twice, that label matches at either of its positions.
		if(spFont == indicatorOrder[currentOrder])
		{
			// This is checked before the increments. With 4 entries, the fourth hit finds
			// currentMoveSpeed at 4, turns all labels green and their colliders off, and the
			// increments then leave currentMoveSpeed at 5.
			if(currentMoveSpeed >= indicatorOrder.Length)
			{
				mainButtonsForLevelgood = true;
				foreach(SpriteFontTranslator sprt in indicatorOrder)
				{
					sprt.color = Color.green;
					sprt.transform.parent.collider.enabled = false;
				}
			}

			currentOrder++;
			currentMoveSpeed++;
			float newMoveSpeed;
			if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default)
			{
				// With 4 steps the speed is mapped from the range 1..5 onto 1.0..0.45 seconds per
				// sweep, so the last sweep on Default takes 0.45 s; on Mobile it ends at 0.75 s.
				newMoveSpeed = AO.ConvertScale(currentMoveSpeed, 1, indicatorOrder.Length+1, 1.0f, 0.45f);
			}
			else
			{
				newMoveSpeed = AO.ConvertScale(currentMoveSpeed, 1, indicatorOrder.Length+1, 1.0f, 0.75f);
			}
			cIT.time = newMoveSpeed;
			successIndicator.color = Color.yellow;
			spFont.color = Color.green;
			string parName = spFont.transform.parent.name;
			// The sound is picked from the last character of the parent's name; PlasmaConButton3
			// and any other name share the same clip.
			if(parName.EndsWith("1"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive0");
			}
			else if(parName.EndsWith("2"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive1");
			}
			else if(parName.EndsWith("3"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
			}
			else if(parName.EndsWith("4"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive3");
			}
			else
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
			}
				
		}
		else
		{
			// A miss does not move currentOrder back, so the same entry can be tried again.
			// Displaysequence resets errors to 0, so the restart below fires on the third miss of
			// each round.
			errors++;
			spFont.color = Color.red;
			AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative");

			if(errors == 3)
			{
				StartCoroutine(ResetSound());
				currentMoveSpeed = 1;
				cIT.time = 1;
				successIndicator.color = Color.white;
				StartCoroutine(Displaysequence());
			}

		}
	}

	IEnumerator ResetSound()
	{
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonNegative");
		yield return new WaitForSeconds(0.2f);
	}

	public void PushMainButton() //final button
	{
		// Reacts only once every entry has been hit: with level 1's four entries that means
		// currentMoveSpeed is 5, and with level 2's five entries it is 6.
		if(currentMoveSpeed == (indicatorOrder.Length+1))
		{
				// level is only changed here and only while it is below 2, so it stays at 1 or 2;
				// a main-button press on level 2 ends the puzzle.
				if(level < 2)
				{
					StartCoroutine(BeatLevel());
					// Lights the indicator named for the level just beaten, such as PlConLevel1,
					// before level is incremented.
					GameObject.Find("PlConLevel" + level.ToString()).GetComponent<SpriteFontTranslator>().color = Color.green;
					level++;
					StartCoroutine(StartupSeq());

				}
				else
				{
					successIndicator.color = Color.green;
					AO.PlayAudioClip("Sounds/Briberio/plasmaConSuccess");
					SequenceController.Instance.StartSequence("SuccessPlasmaSeq");
				}
		}
	}

	IEnumerator BeatLevel()
	{
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
		yield return new WaitForSeconds(0.2f);
		AO.PlayAudioClip("Sounds/Briberio/PlasmaConLevelBeat");
	}

	void OrderOne()
	{
		SpriteFontTranslator sb1 = transform.Find("PlasmaConButton1/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb2 = transform.Find("PlasmaConButton2/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb3 = transform.Find("PlasmaConButton3/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb4 = transform.Find("PlasmaConButton4/label").GetComponent<SpriteFontTranslator>();

		indicatorOrder = new SpriteFontTranslator[] {sb1, sb2, sb3, sb4};
		AO.RandomizeBuiltinArray(indicatorOrder);
		currentOrder = 0;
	}

	void OrderTwo()
	{
		SpriteFontTranslator sb1 = transform.Find("PlasmaConButton1/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb2 = transform.Find("PlasmaConButton2/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb3 = transform.Find("PlasmaConButton3/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb4 = transform.Find("PlasmaConButton4/label").GetComponent<SpriteFontTranslator>();

		indicatorOrder = new SpriteFontTranslator[] {sb1, sb2, sb3, sb4, sb1};
		AO.RandomizeBuiltinArray(indicatorOrder);
		currentOrder = 0;
	}

	void OrderThree()
	{
		SpriteFontTranslator sb1 = transform.Find("PlasmaConButton1/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb2 = transform.Find("PlasmaConButton2/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb3 = transform.Find("PlasmaConButton3/label").GetComponent<SpriteFontTranslator>();
		SpriteFontTranslator sb4 = transform.Find("PlasmaConButton4/label").GetComponent<SpriteFontTranslator>();

		indicatorOrder = new SpriteFontTranslator[] {sb1, sb2, sb3, sb4, sb1, sb2, sb3, sb4};
		AO.RandomizeBuiltinArray(indicatorOrder);
		currentOrder = 0;
	}

	IEnumerator Displaysequence() 
	{
		// Shows the wait icon and resets the counters, then stops the arrow tween and turns its
		// collider off, so the arrow cannot trigger buttons while the new order is shown.
		AO.MouseWaitIcon(true);

		currentMoveSpeed = 1;
		currentOrder = 0;
		errors = 0;
		mainButtonsForLevelgood = false;
		BoxCollider arrowCollider = transform.Find("IndicatorLine/IndicatorArrows").GetComponent<BoxCollider>();
		arrowCollider.enabled = false;
		iTween.Stop(arrowCollider.gameObject);
		// Waits one frame after stopping the tween before putting the arrow back at its start
		// position.
		yield return null;
		arrowCollider.transform.localPosition = new Vector3(-92, -18, -0.01f);

		// Level 1 shuffles the four labels; level 2 shuffles five, with button 1's label appearing
		// twice.
		switch(level)
		{
		case 1:
			OrderOne();
			break;
		case 2:
			OrderTwo();
			break;
		case 3:
			OrderThree();
			break;
		default:
			Debug.Log("ERROR NO ORDER");
			break;
		}

		// Flashes every label red and white twice, then plays the order. Each label turns black
		// with its button's sound for 1 s, goes white, and after another 0.5 s its button's
		// collider is turned on.
		yield return new WaitForSeconds(1.0f);
		foreach(SpriteFontTranslator spFont in indicatorOrder)
		{
			spFont.color = Color.red;
		}
		yield return new WaitForSeconds(0.5f);
		foreach(SpriteFontTranslator spFont in indicatorOrder)
		{
			spFont.color = Color.white;
		}
		yield return new WaitForSeconds(0.5f);
		foreach(SpriteFontTranslator spFont in indicatorOrder)
		{
			spFont.color = Color.red;
		}
		yield return new WaitForSeconds(0.5f);
		foreach(SpriteFontTranslator spFont in indicatorOrder)
		{
			spFont.color = Color.white;
		}

		yield return new WaitForSeconds(1.0f);

		foreach(SpriteFontTranslator spFont in indicatorOrder)
		{
			string parName = spFont.transform.parent.name;
			spFont.color = Color.black;
			if(parName.EndsWith("1"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive0");
			}
			else if(parName.EndsWith("2"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive1");
			}
			else if(parName.EndsWith("3"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
			}
			else if(parName.EndsWith("4"))
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive3");
			}
			else
			{
				AO.PlayAudioClip("Sounds/Briberio/plasmaConButtonPositive");
			}

			yield return new WaitForSeconds(1.0f);
			spFont.color = Color.white;
			yield return new WaitForSeconds(0.5f);
			spFont.transform.parent.collider.enabled = true;
		}

		arrowCollider.enabled = true;
		// Passing 1 matches the 1-second sweep time that the speed scaling in SuccessButtonPush
		// starts from.
		IndicatorMove(1);
		// The wait icon is left on if another sequence is running.
		if(!SequenceController.Instance.sequenceRunning)
		AO.MouseWaitIcon(false);
	}

	public IEnumerator StartupSeq() {
		yield return StartCoroutine(Displaysequence());
	}

	/// <summary>
	/// Moves the arrows to local x 94 and back in a linear ping-pong loop, taking time seconds for
	/// each leg.
	/// </summary>
	public void IndicatorMove(int time)
	{
		iTween.MoveTo(transform.Find("IndicatorLine/IndicatorArrows").gameObject, 
		              iTween.Hash("time", time, "x", 94, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "islocal", true));
	}
}
