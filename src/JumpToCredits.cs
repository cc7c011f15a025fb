/*
 * Plays the ending cutscene and then the credits. jump places the ship, switches to the exterior
 * ship camera, fades in, starts the credits music and the ship and camera jump animations, and
 * after 14 seconds starts a three-second fade to black. AfterExit queues every credit line on
 * Credits in a fixed order and only then starts the roll.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JumpToCredits : DefaultEventSequence {
	
	IEnumerator jump()
	{
		//make sure the camera during the credits will be in the correct spot
		FastForward.Instance.Align();
		// The ship is put at a fixed world position and its BriberioCutScenes child has its local
		// rotation zeroed, so the jump animations start from the same pose every time.
		Transform lat = GameObject.Find("BriberioExterior").transform;
		lat.position = new Vector3(5015, -67, 1615);
		// The one-second wait comes after the ship is moved and before the exterior camera is
		// turned on.
		yield return new WaitForSeconds(1);
		
		
		BriberioFunctions.EnableExteriorShipCam();	
		Transform innerLat = lat.Find("BriberioCutScenes");
		innerLat.localEulerAngles = Vector3.zero;
		
		AO.Instance.FadeIn(2);
		BackgroundMusic.Instance.ChangeBackgroundMusic("Music/Credits", false);
		// The ship and the exterior camera each get a matching jump animation, started in the same
		// frame.
		lat.animation.Play("BriberioJumpMovement");	
		
		Transform shipCam = GameObject.Find("ExteriorShipCamera").transform;
		shipCam.animation.Play("BriberioJumpCamera");
		
		yield return new WaitForSeconds(14);
		
		// The FadeOutToBlack child of pCam is moved to local z 63 before the fade starts.
		AO.pCam.transform.Find("FadeOutToBlack").localPosition = new Vector3(0,0,63);
		
		AO.Instance.FadeOut(3.0f);
		// The coroutine ends 1.1 seconds after the three-second fade is started.
		yield return new WaitForSeconds(1.1f);

		
		
	}
	
	public override IEnumerator SequenceEnd()
	{
		yield return null;
		
	}
	
	public override void AfterExit ()
	{
		AO.MouseWaitIcon(true);
		// Align is called again at exit, as at the start of jump.
		FastForward.Instance.Align();
		// Each SingleCredit gets text, a font and a number. Here the number is mostly 120 after a
		// group's last line and 20 to 50 within groups, so the larger values fall between groups.
		Credits.Instance.AddCredit(new Credits.SingleCredit("Thanks for playing!", Credits.largeFont, 50));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Bik", Credits.largeFont, 30));
		Credits.Instance.AddCredit(new Credits.SingleCredit("by Ixmetro Games", Credits.largeFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Jordan Hale", Credits.largeFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Music, Sound, Programming, Story, Puzzles", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Casey Lane", Credits.largeFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Story, Puzzles, Lead Tester", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Drew Foster", Credits.largeFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Art and Animation", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Additional Artwork:", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Taylor Brooks, Morgan Hayes", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Thanks to the community at Opengameart.org", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Pixelfox, Bram, Quillmark, Tessa", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Extra Special Thanks to:", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Dana Hale, Sean Doyle, Alex Grant", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Additional Music:", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Mysterious Wizard, by Lee Sutton", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Distant City, \nby Lee Sutton", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Beta Testers:", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Alex Grant", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Evan Hale", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Nina Porter", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Owen Price", Credits.normalFont, 20));		
		Credits.Instance.AddCredit(new Credits.SingleCredit("Ruth Calder", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Ivy Larkin", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Kyle Barton", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Mona Fields", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Paul Ashby", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Vera Collins", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Hugo Mercer", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("press Start 2P font by:", Credits.normalFont, 25));
		Credits.Instance.AddCredit(new Credits.SingleCredit("fontsmith42", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("www.fonts.example/font", Credits.normalFont, 120));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Created with:", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit("Unity3D", Credits.normalFont, 20));
		Credits.Instance.AddCredit(new Credits.SingleCredit(string.Empty, Credits.normalFont, 80));
		// Rolling starts only after the whole list is added; the 20, true, the
		// SetStateToUFOAroundEarth name and -50 are interpreted inside Credits.
		Credits.Instance.StartCreditsRolling(20,true, "SetStateToUFOAroundEarth", -50);
		
	}

}
