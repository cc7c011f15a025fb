/*
 * On scene start, begins the scan lines, shows the wait icon, fades in over 5 s and switches to
 * the abduction chair music, then starts a timed glitch coroutine.
 */
using UnityEngine;
using System.Collections;

public class Glitches_AbductionRoom : MonoBehaviour 
{
	private void Start()
	{
		StartCoroutine(Glitches());
		ScanLines.Instance.StartScan();
		AO.MouseWaitIcon(true);
		AO.Instance.FadeIn(5);
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/AbductionChairMusic");
	}
	/// <summary>
	/// Plays a 0.5 s distort effect and the noise3 clip three times: 6 s, 26 s and 46 s after the
	/// coroutine starts.
	/// </summary>
	private IEnumerator Glitches()
	{
		yield return new WaitForSeconds(6);
			ImageEffectsRenvevik.Instance.StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 0.5f));
		
		AO.PlayAudioClip("Sounds/alienabductionchairscene/noise3",0.5f);
		
		yield return new WaitForSeconds(20);
			ImageEffectsRenvevik.Instance.StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 0.5f));
		
		AO.PlayAudioClip("Sounds/alienabductionchairscene/noise3",0.5f);
		
		yield return new WaitForSeconds(20);
			ImageEffectsRenvevik.Instance.StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect, 0.5f));
		
		AO.PlayAudioClip("Sounds/alienabductionchairscene/noise3",0.5f);
	}

}
