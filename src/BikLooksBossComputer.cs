/*
 * Cutscene steps for the boss computer scene, each a coroutine that chains screen fades, sprite
 * toggles, particle systems, image effects and typed text on objects looked up by name. The steps
 * share no fields, so each one finds its objects again with GameObject.Find, and every named
 * object must exist and be active when the step runs or the GetComponent call fails on null.
 * typeText and the two transition overloads are helpers that the steps wait on. glitch starts the
 * scan lines and the chair scene, afterprogramming takes that scene down again, and SequenceEnd
 * hides the zoomed computer and stops the scan lines.
 */
using UnityEngine;
using System.Collections;

public class BikLooksBossComputer : DefaultEventSequence {
	/// <summary>
	/// Fades the music and the screen out together over 2 seconds, aligns the zoomed computer while
	/// the screen is dark, fades back in, then waits until BikInBossComp has been moved to its new
	/// point.
	/// </summary>
	IEnumerator startbigscreen(){
		yield return null;
		BackgroundMusic.Instance.FadeOutBackgroundMusic(2f);
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);

		GameObject.Find("BossComputerZoomed").GetComponent<AlignObjectBase>().Align();
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(2f);
		Transform bikInScreen = GameObject.Find("BikInBossComp").transform;
		// The target keeps the object's x and adds 138 to its z. For example, a position of (10,
		// 0, 50) gives the 2D target (10, 188), reached over 2 seconds.
		yield return StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(bikInScreen.position.x,bikInScreen.position.z+138f),bikInScreen.gameObject, 2));
	}

	/// <summary>
	/// Grows both red eyes, then hides the cut behind a fade and a distort effect, starts the scan
	/// lines that SequenceEnd later stops, and reveals the chair scene with its music and two
	/// particle systems.
	/// </summary>
	IEnumerator glitch(){
		AO.TurnOnSprite("BikRedEye1");
		AO.TurnOnSprite("BikRedEye2");
		SpriteTranslator eye1 = GameObject.Find("BikRedEye1").GetComponent<SpriteTranslator>();
		SpriteTranslator eye2 = GameObject.Find("BikRedEye2").GetComponent<SpriteTranslator>();
		// Neither scale lerp is awaited, so both eyes grow at the same time, and the 1-second wait
		// below lets them finish.
		StartCoroutine(eye1.ChangeSpriteScaleLerp(new Vector2(4,4),1f));
		StartCoroutine(eye2.ChangeSpriteScaleLerp(new Vector2(4,4),1f));
		yield return new WaitForSeconds(1);
		AO.Instance.FadeOut(1f);
		AO.PlayAudioClip("Sounds/alienabductionchairscene/surprise",0.5f);
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect,0.5f));
		ScanLines.Instance.StartScan();
		yield return new WaitForSeconds(1f);
		AO.Instance.FadeIn(0.5f);
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/AbductionChairMusic");
		AO.TurnOnSprite("UFOAREA");
		AO.TurnOnSprite("AbductionChair");
		AO.TurnOnSprite("Alien");
		AO.TurnOnSprite("Alien2");
		AO.TurnOnSprite("BikOnChair");
		AO.TurnOnSprite("probe");
		GameObject.Find("beamorange").particleSystem.Play();
		GameObject.Find("probeEnginePart").particleSystem.Play();
	}
	IEnumerator singleGlitch(){
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect,0.5f));
	}

	/// <summary>
	/// Reverses glitch: it hides the same six sprites and stops the same two particle systems while
	/// a 4-second zoom-twist effect plays over them. It then types into the computer text and swaps
	/// in the red accepted message during a fade.
	/// </summary>
	IEnumerator afterprogramming(){
		SpriteTranslator eye1 = GameObject.Find("BikRedEye1").GetComponent<SpriteTranslator>();
		SpriteTranslator eye2 = GameObject.Find("BikRedEye2").GetComponent<SpriteTranslator>();
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.Distort1Effect,0.5f));
		yield return new WaitForSeconds(0.6f);
		// ZoomTwistFadeEffect is not awaited. The one-frame yield lets it begin before the sprites
		// beneath it are hidden, and the 5-second wait below outlasts its 4 seconds.
		StartCoroutine(ImageEffectsRenvevik.Instance.PlayEffect(ImageEffectsRenvevik.OneTimeEffects.ZoomTwistFadeEffect,4f));
		yield return null;
		AO.TurnOffSprite("UFOAREA");
		AO.TurnOffSprite("AbductionChair");
		AO.TurnOffSprite("Alien");
		AO.TurnOffSprite("Alien2");
		AO.TurnOffSprite("BikOnChair");
		AO.TurnOffSprite("probe");
		GameObject.Find("beamorange").particleSystem.Stop();
		GameObject.Find("beamorange").transform.position+=new Vector3(1000,1000,1000);
		GameObject.Find("probeEnginePart").particleSystem.Stop();
		yield return new WaitForSeconds(5f);
		SpriteFontTranslator compText = GameObject.Find("BossComputerText").GetComponent<SpriteFontTranslator>();
		// Clearing the text is needed because typeText appends with +=, so any old text would stay
		// in front of the typed string.
		compText.text = string.Empty;
		yield return StartCoroutine(typeText("#$%## #$ #%$$$ \n#$% %%#@\n#R$0 . 903# . fD(#)\n#F$* . (DFDFD) # F$AOI\n_ _ _",0.2f,compText,true));
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2f);
		BackgroundMusic.Instance.FadeOutBackgroundMusic(2f);
		// The text and color change happen while the screen is fully dark, 2 seconds after
		// FadeOut(2f) began.
		compText.text = "Security Code Accepted_ \nRetrieving Squeeg storage report_";
		compText.color = Color.red;
		eye1.enabled = false;
		eye2.enabled = false;
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(4f);
	}



	/// <summary>
	/// Waits for the whole zoom animation, then blinks the completion message three times by
	/// toggling the component every 0.2 seconds, ending with it enabled.
	/// </summary>
	IEnumerator SecondPart(){
		yield return StartCoroutine(AnimateZooming());
		SpriteFontTranslator compText = GameObject.Find("BossComputerText").GetComponent<SpriteFontTranslator>();
		compText.text = "Download To Portable Data Card Complete_";
		compText.enabled = false;
		yield return new WaitForSeconds(0.2f);
		compText.enabled = true;
		yield return new WaitForSeconds(0.2f);
		compText.enabled = false;
		yield return new WaitForSeconds(0.2f);
		compText.enabled = true;
		yield return new WaitForSeconds(0.2f);
		compText.enabled = false;
		yield return new WaitForSeconds(0.2f);
		compText.enabled = true;
		yield return new WaitForSeconds(0.2f);
		// After the animation this adds six waits of 0.2 seconds plus 4 seconds, 5.2 seconds in
		// total.
		yield return new WaitForSeconds(4f);
	}
	/// <summary>
	/// Appends one character per delayTime and plays a blip for each non-space character when
	/// playsound is set.
	/// </summary>
	IEnumerator typeText(string text, float delayTime,SpriteFontTranslator spFont,bool playsound){
			// Each pass appends text[i] and then waits, so an empty string ends at once. For
			// example, "a b" at 0.1 appends three characters over 0.3 seconds with two blips,
			// because the space gets none.
			int i = 0;
			while(i < text.Length){
				spFont.text+= text[i];
				if(text[i]!=' '&&playsound){
					AO.PlayAudioClip("Sounds/blip",0.4f);
				}
				yield return new WaitForSeconds(delayTime);
				i++;
			}
	}

	/// <summary>
	/// Shows the backdrop and the first two frames, enables the rest, then runs seven transitions
	/// that fade each frame in and out while the zoom line shrinks and regrows. The eighth frame
	/// stays up under the typed text before everything fades over 0.5 seconds.
	/// </summary>
	IEnumerator AnimateZooming(){
		SpriteTranslator aniBack = GameObject.Find("SqueegAni").GetComponent<SpriteTranslator>();
		SpriteTranslator ani1 = aniBack.transform.Find("SqueegAniFrm1").GetComponent<SpriteTranslator>();
		SpriteTranslator ani2 = aniBack.transform.Find("SqueegAniFrm2").GetComponent<SpriteTranslator>();
		SpriteTranslator ani3 = aniBack.transform.Find("SqueegAniFrm3").GetComponent<SpriteTranslator>();
		SpriteTranslator ani4 = aniBack.transform.Find("SqueegAniFrm4").GetComponent<SpriteTranslator>();
		SpriteTranslator ani5 = aniBack.transform.Find("SqueegAniFrm5").GetComponent<SpriteTranslator>();
		SpriteTranslator ani6 = aniBack.transform.Find("SqueegAniFrm6").GetComponent<SpriteTranslator>();
		SpriteTranslator ani7 = aniBack.transform.Find("SqueegAniFrm7").GetComponent<SpriteTranslator>();
		SpriteTranslator ani8 = aniBack.transform.Find("SqueegAniFrm8").GetComponent<SpriteTranslator>();
		SpriteTranslator frame = aniBack.transform.Find("SqueegAniZoomLine").GetComponent<SpriteTranslator>();
		aniBack.FadeInSprite(1f,1f);
		ani1.FadeInSprite(1f,1f);
		ani2.FadeInSprite(1f,1f);
		yield return new WaitForSeconds(1f);
		frame.enabled =true;
		ani3.enabled=true;
		ani4.enabled=true;
		ani5.enabled=true;
		ani6.enabled=true;
		ani7.enabled=true;
		ani8.enabled=true;
		// With time 3, each transition lasts 2 × (1.5 + 0.2) = 3.4 seconds, so these seven in
		// sequence take 23.8 seconds.
		yield return StartCoroutine(transition(ani1,frame,3));
		yield return StartCoroutine(transition(ani2,frame,3));
		yield return StartCoroutine(transition(ani3,frame,3));
		yield return StartCoroutine(transition(ani4,frame,3));
		yield return StartCoroutine(transition(ani5,frame,3));
		yield return StartCoroutine(transition(ani6,frame,3));
		yield return StartCoroutine(transition(ani7,frame,3));
		string textToType = "Extraneous squeeg storage \ndepots\n27,000,000 kilo qupoks\n_ _ _ _ _ _ _ _ _ _ _";
		SpriteFontTranslator txt = GameObject.Find("ExtraSqueegText").GetComponent<SpriteFontTranslator>();
		txt.enabled=true;
		// fadeOut is false so ani8 stays visible behind the typed text; it is faded out at the end
		// with the others.
		yield return StartCoroutine(transition(ani8,frame,3,false));
		yield return StartCoroutine(typeText(textToType,0.1f,txt,false));
		yield return new WaitForSeconds(2.5f);
		frame.FadeOutSprite(0.5f);
		aniBack.FadeOutSprite(0.5f);
		ani8.FadeOutSprite(0.5f);
		// None of the final fades is awaited, so the coroutine returns right after starting them
		// and SecondPart goes on while they run.
		txt.FadeOutText(0.5f);
	}
	/// <summary>
	/// Same as the four-argument overload with fadeOut set to true.
	/// </summary>
	IEnumerator transition(SpriteTranslator sp, SpriteTranslator frame, float time){
		yield return StartCoroutine(transition(sp,frame,time,true));
	}
	/// <summary>
	/// Splits time into two halves, each followed by a 0.2-second pad. In the first half the frame
	/// shrinks to zero while sp fades in; in the second it grows back to one and sp can fade out.
	/// For example, time 3 gives 1.5-second lerps and two 1.7-second waits.
	/// </summary>
	IEnumerator transition(SpriteTranslator sp, SpriteTranslator frame, float time, bool fadeOut){
		StartCoroutine(frame.ChangeSpriteScaleLerp(Vector2.zero,time/2));
		AO.PlayAudioClip("Sounds/SETCityTwo/compzoom",0.5f);
		sp.FadeInSprite(1f,time/2);
		// The extra 0.2 seconds lets the first scale lerp finish before the opposite lerp starts
		// on the same frame object.
		yield return new WaitForSeconds(time/2+0.2f);
		StartCoroutine(frame.ChangeSpriteScaleLerp(Vector2.one,time/2));
		if(fadeOut){
			sp.FadeOutSprite(time/2);
		}
		yield return new WaitForSeconds(time/2+0.2f);
	}


	/// <summary>
	/// Hides the zoomed computer shown by startbigscreen and stops the scan lines that glitch
	/// started.
	/// </summary>
	public override IEnumerator SequenceEnd (){
				yield return null;
				GameObject.Find("BossComputerZoomed").GetComponent<AlignObjectBase>().Hide();
		ScanLines.Instance.StopScan();
	}
}
