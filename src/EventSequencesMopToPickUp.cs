/*
 * Scripted event sequences for the Briberio ship and its surroundings, each a DefaultEventSequence
 * subclass whose private coroutines drive characters, sprites, particles, cameras and sounds
 * through the AO helper singleton. The sequences read and write shared game state in the
 * ObjectstatesBriberio and GlobalVariablesHolder singletons, so a flag one sequence sets
 * (floating, gravityBootsOn, inHounsKitchen, readIntroInvInstructions) changes the branch another
 * takes. Branching sequences hand off to other sequences by name: StartInnerSequence is yielded,
 * so the caller waits for it, while StartSequence, called from AfterExit, launches a new one. Many
 * classes override SequenceEnd with a single-frame wait, and several use AfterExit to open the
 * death menu, load a level or start a follow-up sequence.
 */
using UnityEngine;
using System.Collections;





public class MopOnFireInEngine : DefaultEventSequence {
	
	/// <summary>
	/// Both mop-fire variants persist a "BriberioFire" save before walking, so the later death menu
	/// follows a stored point at the fire.
	/// </summary>
	IEnumerator AmmutBurnsPart1(){
		yield return StartCoroutine(SaveSystemV1.Instance.continueSave("BriberioFire"));
		// The stand point depends on the floating flag: x 612 normally, 632 while floating, with y
		// -556 in both cases.
		float xpos = 612f;
		if(ObjectstatesBriberio.Instance.floating){
			xpos = 632f;
		}
		// The walk is yielded, so Ammut only turns and raises the mop once he has reached the
		// point.
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(xpos,-556)));
		// The oxygen mask has its own sprite variant, so every pose change checks hasOxyGenMaskOn.
		if(ObjectstatesBriberio.Instance.hasOxyGenMaskOn){
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1OXYMASK");
		}
		else {
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1");
		}

		// The mop is posed in Ammut's hand (local offset and a 32.9 degree tilt) before its sprite
		// is turned on, so it appears already in place.
		Transform mop = GameObject.Find("mopAmmutHand").transform;
		mop.localPosition = new Vector3(30.97f,21.88f,0.999f);
		mop.localEulerAngles = new Vector3(0f, 0f, 32.9f);
		AO.TurnOnSprite("mopAmmutHand");

	}

	/// <summary>
	/// Timeline: 0.2 s, then mop flames for 0.4 s, then body flames and the red tint for 1 s, then
	/// the explosion and a 2 s hold, 3.6 s of waits in all.
	/// </summary>
	IEnumerator AmmutBurns(){
		yield return new WaitForSeconds(0.2f);
		// The blue flame systems stand for the floating state; the later body flames pick their
		// colour from the same flag.
		if(ObjectstatesBriberio.Instance.floating){
			GameObject.Find("AmmutMopFlamesBlue").particleSystem.Play();

		} else {
			GameObject.Find("AmmutMopFlames").particleSystem.Play();

		} 
		yield return new WaitForSeconds(0.4f);
		AO.TurnOffSprite("mopAmmutHand");
		// Both mop flame systems are stopped, so whichever branch started one, it ends here.
		GameObject.Find("AmmutMopFlamesBlue").particleSystem.Stop();
		GameObject.Find("AmmutMopFlames").particleSystem.Stop();
		
		if(ObjectstatesBriberio.Instance.floating){
			GameObject.Find("AmmutFlamesBlue").particleSystem.Play();
		} else {
			GameObject.Find("AmmutFlames").particleSystem.Play();
		} 
		// The tint takes 0.7 s, shorter than the 1 s wait that follows, before the explosion.
		AO.player.GetComponent<SpriteTranslator>().ChangeSpriteColorOverTime(Color.red,0.7f);
		yield return new WaitForSeconds(1f);
		// The prefab has to exist at this Resources path as a GameObject; its own rotation is
		// reused for the copy.
		GameObject expolsionPrefab = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		// The explosion is placed 44 units above the player on y, at the player's x and z.
		Instantiate(expolsionPrefab, new Vector3(AO.player.transform.position.x,AO.player.transform.position.y+44,AO.player.transform.position.z), expolsionPrefab.transform.rotation);

		AO.PlayAudioClip("Sounds/explosion1");
		// Ammut's sprite and collider go off together, so he can no longer be clicked once he has
		// burned.
		AO.TurnOffSpriteAndCollider("Ammut");
		GameObject.Find("AmmutFlames").particleSystem.Stop();
		GameObject.Find("AmmutFlamesBlue").particleSystem.Stop();
		yield return new WaitForSeconds(2f);



	}

	public override IEnumerator SequenceEnd () {

		yield return null;
	}

	/// <summary>
	/// This sequence has one ending: AfterExit always opens the death menu.
	/// </summary>
	public override void AfterExit () {
		MainMenuEx2d.Instance.deathMenu();

	}

}
/// <summary>
/// Its steps match MopOnFireInEngine line for line (same save, walk point, flames, explosion and
/// death menu), so a change to one usually has to be made in the other too.
/// </summary>
public class MopOnFireInEngineAfterTatenenLeaves : DefaultEventSequence {
	
	IEnumerator AmmutBurnsPart1(){
		yield return StartCoroutine(SaveSystemV1.Instance.continueSave("BriberioFire"));
		float xpos = 612f;
		if(ObjectstatesBriberio.Instance.floating){
			xpos = 632f;
		}
		yield return StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(xpos,-556)));
		
		if(ObjectstatesBriberio.Instance.hasOxyGenMaskOn){
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1OXYMASK");
		}
		else {
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1");
		}
		Transform mop = GameObject.Find("mopAmmutHand").transform;
		mop.localPosition = new Vector3(30.97f,21.88f,0.999f);
		mop.localEulerAngles = new Vector3(0f, 0f, 32.9f);
		AO.TurnOnSprite("mopAmmutHand");
		
	}
	
	IEnumerator AmmutBurns(){
		yield return new WaitForSeconds(0.2f);
		if(ObjectstatesBriberio.Instance.floating){
			GameObject.Find("AmmutMopFlamesBlue").particleSystem.Play();
			
		} else {
			GameObject.Find("AmmutMopFlames").particleSystem.Play();
			
		} 
		yield return new WaitForSeconds(0.4f);
		AO.TurnOffSprite("mopAmmutHand");
		GameObject.Find("AmmutMopFlamesBlue").particleSystem.Stop();
		GameObject.Find("AmmutMopFlames").particleSystem.Stop();
		
		if(ObjectstatesBriberio.Instance.floating){
			GameObject.Find("AmmutFlamesBlue").particleSystem.Play();
		} else {
			GameObject.Find("AmmutFlames").particleSystem.Play();
		} 
		// Same 0.7 s red tint as the other variant, inside the following 1 s wait.
		AO.player.GetComponent<SpriteTranslator>().ChangeSpriteColorOverTime(Color.red,0.7f);
		yield return new WaitForSeconds(1f);
		GameObject expolsionPrefab = Resources.Load("PreFabs/UFOInternal/BlasterHitRenvevik1") as GameObject;
		Instantiate(expolsionPrefab, new Vector3(AO.player.transform.position.x,AO.player.transform.position.y+44,AO.player.transform.position.z), expolsionPrefab.transform.rotation);
		
		AO.PlayAudioClip("Sounds/explosion1");
		AO.TurnOffSpriteAndCollider("Ammut");
		GameObject.Find("AmmutFlames").particleSystem.Stop();
		GameObject.Find("AmmutFlamesBlue").particleSystem.Stop();
		yield return new WaitForSeconds(2f);
		
		
		
	}
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
	public override void AfterExit () {
		MainMenuEx2d.Instance.deathMenu();
		
	}
	
}
public class MopOnTatenen : DefaultEventSequence {

	/// <summary>
	/// Picks one of four inner sequences. Fire active and floating with boots on gives
	/// MopOnTatenenGravBootsOn; floating without boots gives MopOnTatenenNoGravBoots; not floating
	/// gives MopOnTatenenGravOnFire; fire out gives MopOnTatenenNormalResponse.
	/// </summary>
	IEnumerator Decide(){
		// The fire counts as active while this object's collider is enabled, so the object has to
		// stay active in the scene; GameObject.Find does not see inactive objects.
		if(GameObject.Find("FireInEngineRoom").collider.enabled){
			if(ObjectstatesBriberio.Instance.floating){
				if(ObjectstatesBriberio.Instance.gravityBootsOn){
					yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MopOnTatenenGravBootsOn"));
				} else {
					yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MopOnTatenenNoGravBoots"));
				}
			} else {
				yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MopOnTatenenGravOnFire"));
			}
		} else {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("MopOnTatenenNormalResponse"));
		}
	}

	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class MopOnTatenenGravBootsOn : DefaultEventSequence {
	
	/// <summary>
	/// Faces Ammut right, waits a frame, then shows the mop in a different pose from the fire
	/// sequences (154 degrees, offset 18, 58).
	/// </summary>
	IEnumerator TakeOutMop(){
		if(ObjectstatesBriberio.Instance.hasOxyGenMaskOn){
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1OXYMASK");
		}
		else {
			AO.Instance.FaceAndShowSprite("Ammut",AO.FacingDir.Right,"Ammut_SideUse1");
		}
		yield return null;
		Transform mop = GameObject.Find("mopAmmutHand").transform;
		mop.localEulerAngles = new Vector3(0f, 0f, 154f);
		mop.localPosition = new Vector3(18f,58f, 0.999f);
		AO.TurnOnSprite("mopAmmutHand");
	}
	
	/// <summary>
	/// Tatenen's floating is paused for the 2 s wait; RestartTatenenFloating unpauses it a frame
	/// later when it runs.
	/// </summary>
	IEnumerator StopTatenenTemporaryFloating(){
		GameObject Tatenen = GameObject.Find("Tatenen");
		Tatenen.GetComponent<Floating>().PauseFloating();
		
		yield return new WaitForSeconds(2f);
	}
	IEnumerator RestartTatenenFloating(){
		yield return null;
		GameObject Tatenen = GameObject.Find("Tatenen");
		Tatenen.GetComponent<Floating>().UnPauseFloating();

	}
	
	/// <summary>
	/// Runs the GravityOn sequence, shows the wait icon, then checks floating once per frame,
	/// returning only after something clears it.
	/// </summary>
	IEnumerator RestoreGrav() {
		yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("GravityOn"));
		AO.MouseWaitIcon(true);
		while(ObjectstatesBriberio.Instance.floating){
			yield return null;
		}

	}

	/// <summary>
	/// The boots' glow turns red for 2 s, stops, and after 1 s more gravityBootsOn is cleared, so a
	/// later MopOnTatenen decision while floating takes the no-boots branch.
	/// </summary>
	IEnumerator TurnOffMagBoots(){

		AO.PlayAudioClip("Sounds/enginetrouble");
		ParticleSystem bootsParticles = AO.player.transform.Find("GravBootsGlow").particleSystem;
		bootsParticles.startColor = Color.red;
		yield return new WaitForSeconds(2f);
		bootsParticles.Stop();

		yield return new WaitForSeconds(1f);
		ObjectstatesBriberio.Instance.gravityBootsOn = false;
	}
	
	public override IEnumerator SequenceEnd () {
		GameObject Tatenen = GameObject.Find("Tatenen");
		// Later walks to Tatenen through his Interactor go to this new point, (148, 2, 96).
		Tatenen.GetComponent<Interactor>().moveToPoint = new Vector3(148f,2,96f);
		
		yield return null;
	}
	
}
public class MouseHandOpenVent : DefaultEventSequence {

	/// <summary>
	/// inHounsKitchen is toggled first, so the value after the toggle says which way Bik is going:
	/// true means crawling into the kitchen, false means coming back out.
	/// </summary>
	IEnumerator Decide(){
		if(!ObjectstatesBriberio.Instance.inHounsKitchen){
			ObjectstatesBriberio.Instance.inHounsKitchen = true;
		} else {
			ObjectstatesBriberio.Instance.inHounsKitchen = false;
		}
		if(ObjectstatesBriberio.Instance.inHounsKitchen){
			// The names are given as one comma-separated string; the same three are turned back on
			// when Bik leaves.
			AO.TurnOffTriggerCollider("HounsShipExit,KitchenClickBlocker,SecondGrateHounsShip");
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("CrawlInGrate"));
		} else {
			// The walk is not yielded, so it runs during the 2 s fade-out, and the warp to y -188
			// happens only once the screen is black.
			StartCoroutine(AO.Instance.AIWalkToPoint(new Vector2(-3204,-119)));
			AO.Instance.FadeOut(2f);
			yield return new WaitForSeconds(2f);
			AO.WarpMoveGlobalPlayerCharacter(new Vector2(-3204,-188));
			AO.Instance.Face("Bik", AO.FacingDir.Bottom);
			AO.Instance.FadeIn(2f);
			// FadeIn is not awaited, so the exit triggers come back at the start of the fade-in.
			AO.TurnOnTriggerCollider("HounsShipExit,KitchenClickBlocker,SecondGrateHounsShip");
		}

	}

	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class NavigationSystemmouseHand : DefaultEventSequence {

	
	/// <summary>
	/// The step only waits a frame; what this sequence does is in AfterExit, which powers the
	/// computer on with an empty second argument.
	/// </summary>
	IEnumerator StartNavSystem(){
	
		
		yield return null;
	}
	

	
	public override void AfterExit () {
		ComputerSystemV2.Instance.SetState(ComputerSystemV2.States.Computer_State_PowerOn,"");
		
	}
	
}
public class NegativeSETPilotAnswer : DefaultEventSequence {
	/// <summary>
	/// Counts negative answers on this component; nothing here resets it, and AfterExit acts only
	/// when it equals exactly 3.
	/// </summary>
	int neganswers = 0; 
	
	IEnumerator neganswer(){
		neganswers++;
		AO.PlayAudioClip("Sounds/Briberio/angerpilot");
		yield return null;
	}
	

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
	/// <summary>
	/// Example: the third call of neganswer makes the count 3, so the dialogue is cut off and
	/// DestroyLatOverBaste starts; at 1, 2 or 4 nothing happens here.
	/// </summary>
	public override void AfterExit () {
		if(neganswers == 3){
			AO.dialoguebox.ForceEnd();
			SequenceController.Instance.StartSequence("DestroyLatOverBaste");
		}
		
	}
	
}
public class NoReasonToLeaveShip : DefaultEventSequence {


	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
	
}
public class OnBriberioAfterEscapingUFO : DefaultEventSequence {

	
	IEnumerator startStarsMoving(){
		GameObject starshuttleSparks = GameObject.Find("MovingStars2D");
		starshuttleSparks.particleSystem.Play();

		yield return null;
	}
	
	/// <summary>
	/// Characters are warped first, then a frame passes before they turn, and another before their
	/// looping interaction animations start, each step after the previous one's changes are in
	/// place.
	/// </summary>
	IEnumerator setupcharacters(){
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(-124,21));
		AO.WarpMoveGlobalPlayerCharacter(new Vector2(626,-522));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(700,-522));
		
		yield return null;
		AO.Instance.Face("Ammut",AO.FacingDir.Left);
		AO.Instance.Face("Tatenen",AO.FacingDir.Top);
		AO.Instance.Face("Bik",AO.FacingDir.Right);
		
		yield return null;
		AO.Instance.PlayCharacterInteractionAniLooping("Ammut");
		AO.Instance.PlayCharacterInteractionAniLooping("Tatenen");
		
		yield return StartCoroutine(ExternalCutScene());
		
		
	}
	
	/// <summary>
	/// The 2D camera is turned off while the exterior camera plays; the UFO mesh is shown only for
	/// this shot and hidden again at the end, 12 s after the fade-in begins.
	/// </summary>
	IEnumerator ExternalCutScene(){
		AO.camera2d.enabled = false;
		yield return null;
		AO.Instance.FadeIn(2f);
		MeshRenderer ufoMesh = GameObject.Find("UFO1/Sphere01").GetComponent<MeshRenderer>();
		ufoMesh.enabled = true;

		BriberioFunctions.EnableExteriorShipCam();
		GameObject extCam = GameObject.Find("ExteriorShipCamera");
		extCam.animation.Play("BriberioPullAwayFromUFOCAM");
		GameObject.Find("BriberioExterior").animation.Play("BriberioPullAwayFromUFO");

		
		yield return new WaitForSeconds(8f);
		AO.Instance.FadeOut(2f);
		
		yield return new WaitForSeconds(4f);
		BriberioFunctions.DisableExteriorShipCam();
		ufoMesh.enabled = false;
	}
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
		// The shake runs on the AO instance, so it keeps going after this sequence's coroutine has
		// ended.
		AO.Instance.StartCoroutine(AO.controlcenter.GetComponent<BriberioFunctions>().RandomShipShake(10,18));
	}
	
}
public class OpenFridgeGetSandwichMeat : DefaultEventSequence {

	
	IEnumerator open(){
		// The wait icon stays on across open and GetMeat and is turned off only after the door
		// closes.
		AO.MouseWaitIcon(true);
		SpriteTranslator door = GameObject.Find("FridgeDoorOpen").GetComponent<SpriteTranslator>();
		AO.PlayAudioClip("Sounds/shortblip");
		door.enabled = true;
		yield return new WaitForSeconds(1f);
	}
	
	IEnumerator GetMeat(){
		AO.MouseWaitIcon(true);
		GameObject.Find("fridge").GetComponent<Interactor>().objectState = 2;
		AO.Instance.PlayCharacterAnim(AO.player,"Ammut_SideArm");
		yield return new WaitForSeconds(1f);
		AO.Instance.StopCharacterAnim(AO.player);
		// The meat goes into the inventory after the 1 s arm animation; the door then shuts a
		// second later.
		AO.inventory.addinv("SandwichMeat");
		yield return new WaitForSeconds(1f);
		SpriteTranslator door = GameObject.Find("FridgeDoorOpen").GetComponent<SpriteTranslator>();
		AO.PlayAudioClip("Sounds/shortblip");
		door.enabled = false;
		
		AO.MouseWaitIcon(false);
		// hasLunchMeat is set last, after the wait icon is turned off.
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasLunchMeat,true);

		
	}


	
	public override IEnumerator SequenceEnd () {
		// The inventory tutorial only plays in the Default state and only once; the flag is set after
		// it, so an interrupted tutorial plays again.
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default && !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions)){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
			GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions,true);
		}
		yield return null;
	}
	
}
public class OpenGrate : DefaultEventSequence {

	
	IEnumerator openclose(){
		Transform grate = GameObject.Find("HounsGrate").transform;
		// The grate counts as in place while its x is above -3214.6. The else branch warps it back
		// to x -3201.786, which is above that mark, so the next call takes the first branch again.
		if(grate.position.x > -3214.6f){
			AO.Instance.Face("Bik", AO.FacingDir.Top);
			yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));
			AO.TurnOffSpriteAndCollider("HounsGrate");
			AO.TurnOnTriggerCollider("LargeVent");
		} else {
			AO.Instance.Face("Bik", AO.FacingDir.Top);
			yield return StartCoroutine(AO.Instance.PlayCharacterInteractionAni("Bik"));
			AO.WarpMoveGlobal("HounsGrate",new Vector3(-3201.786f,0.7f,-146.4744f));
			AO.TurnOffTriggerCollider("LargeVent");
		}
	}


	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class OpeningCamShake : DefaultEventSequence {

	
	/// <summary>
	/// Two glitch effects with pauses of 0.5 s before, 1 s between and 0.5 s after; each Glitch1 is
	/// yielded, so its own length adds to the total.
	/// </summary>
	IEnumerator Shake1(){
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		yield return new WaitForSeconds(0.5f);
		
	}
	
	IEnumerator Shake2(){
		AO.MouseWaitIcon(true);
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(ImageEffectsRenvevik.Instance.Glitch1());
		yield return new WaitForSeconds(1f);
	}
	
	public override IEnumerator SequenceEnd () {
		// The default (desktop) platform shows the PC instructions; mobile gets the mobile version.
		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Default){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("RevealPCInstruc"));
		} else {
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("RevealInstrucMobile"));
		}
	}
	
	/// <summary>
	/// The scrolling instructions start only after the platform's instruction reveal above.
	/// </summary>
	public override void AfterExit () {
		SequenceController.Instance.StartSequence("ScrollingInstructions");
	}
}
public class OrbitingStationApproach : DefaultEventSequence {

	
	/// <summary>
	/// Planet BasteBig is shown and posed, the 2D camera is turned off and the ship leaves it for 6
	/// s; after the fade-out the planet is swapped for the orbiting station, the approach plays for
	/// 10 s, and the crew is warped inside with the follow camera back on.
	/// </summary>
	IEnumerator action(){
		AO.TurnOnSprite("BasteBig");
		GameObject planet = GameObject.Find("BasteBig");
		planet.transform.localEulerAngles = new Vector3(90,0,0);
		planet.transform.position = new Vector3(5236,-1573,-2924);
		planet.GetComponent<SpriteTranslator>().scale = new Vector2(9,9);
		AO.camera2d.enabled = false;
		AO.Instance.ChangeBackgroundMusic("Music/BriberioShortCut",false);
		GameObject latext = GameObject.Find("BriberioExterior");
		latext.animation.Play("BriberioMoveAwayFromPlanet");
		BriberioFunctions.EnableExteriorShipCam();
		GameObject shipCam = GameObject.Find("ExteriorShipCamera");
		shipCam.animation.Play("BriberioMoveAwayFromPlanetCam");
		yield return new WaitForSeconds(6f);
		AO.Instance.FadeOut(2f);
		// Not yielded: the cargo ships start moving during the fade-out and the 3 s wait.
		StartCoroutine(movecargoships());
		yield return new WaitForSeconds(3f);
		latext.animation.Stop();
		shipCam.animation.Stop();
		AO.TurnOffSprite("BasteBig");
		AO.TurnOnSprite("BasteOrbitingStation");
		yield return null;
		shipCam.animation.Play("BriberioOrbitingStationApproach");
		latext.animation.Play("BriberioApproachStation");
		AO.Instance.FadeIn(2f);
		yield return new WaitForSeconds(10);
		AO.Instance.FadeOut(2f);
		yield return new WaitForSeconds(2.5f);
		BriberioFunctions.DisableExteriorShipCam();
		AO.WarpMoveGlobalAICharacter("Ammut",new Vector2(227,-594));
		AO.WarpMoveGlobalAICharacter("Bik",new Vector2(228,-618));
		AO.WarpMoveGlobalAICharacter("Tatenen",new Vector2(273,-603));
		// One frame passes after the warps before the camera follows and the crew turns.
		yield return null;

		AO.Instance.EnableCameraFollow();
		AO.Instance.Face("Bik",AO.FacingDir.Right);
		AO.Instance.Face("Ammut",AO.FacingDir.Right);
		AO.Instance.Face("Tatenen",AO.FacingDir.Left);
		GameObject station = GameObject.Find("BasteOrbitingStation");
		station.GetComponent<SpriteTranslator>().scale = new Vector2(2,2);
		station.transform.position = new Vector3(-42,-41,-127.5f);
		// The station is rescaled, moved and put on layer 10 for the view from inside.
		station.layer = 10;
		yield return null;
		AO.Instance.FadeIn(2f);
		
		yield return new WaitForSeconds(3.5f);

	
	}
	
	IEnumerator movecargoships(){
		// The moves start 1.3 s apart; all four sprites are shown after 3 s (1.3 + 1.3 + 0.4),
		// while the screen is fading out.
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(10900,1618),GameObject.Find("BasteSupplyShip4"),12f));
		yield return new WaitForSeconds(1.3f);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(10900,662),GameObject.Find("BasteSupplyShip3"),16f));
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-1072,2247),GameObject.Find("BasteSupplyShip"),12f));
		yield return new WaitForSeconds(1.3f);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector2(-1072,1880),GameObject.Find("BasteSupplyShip2"),16f));
		yield return new WaitForSeconds(.4f);
		AO.TurnOnSprite("BasteSupplyShip");
		AO.TurnOnSprite("BasteSupplyShip2");
		AO.TurnOnSprite("BasteSupplyShip3");
		AO.TurnOnSprite("BasteSupplyShip4");
		
	}
	
	IEnumerator part2(){


		
		yield return null;
	}
	
	/// <summary>
	/// The 4 s wait outlasts the 2 s screen fade and both 3.5 s music fades, so all are done when
	/// this coroutine ends.
	/// </summary>
	public override IEnumerator SequenceEnd () {
		AO.Instance.FadeOut(2f);
		AO.Instance.FadeOutBackgroundMusic(3.5f);
		AO.Instance.FadeOutBackgroundMusicTwo(3.5f);
		
		yield return new WaitForSeconds(4f);
		
		yield return null;
	}
	
	public override void AfterExit () {
		// The level name matches an entry in the build's level list in host/Program.cs.
		AO.LoadNewLevel("BasteOrbitingStation");
	}
}









public class PelusiacSetCourseDecide : DefaultEventSequence {

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class PickUpBreadSlice : DefaultEventSequence {

	
	/// <summary>
	/// The item and its flag come first, and a frame later the same one-time inventory tutorial as
	/// the fridge sequence runs; readIntroInvInstructions is set only after the tutorial returns.
	/// </summary>
	IEnumerator picksupslice(){
		Inventory.Instance.pickupInv("BreadSlice","BreadSlice");
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasBreadSlice,true);
		yield return null;
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default && !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions)){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
			GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions,true);
		}
	}
	

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class PickUpLFG : DefaultEventSequence {

	
	/// <summary>
	/// A spinning camera (Rotate about z) watches Houn's ship explode, the beam strikes the
	/// Briberio exterior, and then four planets are lit and destroyed in turn.
	/// </summary>
	IEnumerator externalshots(){
		BriberioFunctions.EnableExteriorShipCam();
		Transform extCam = GameObject.Find("ExteriorShipCamera").transform;
		extCam.position = new Vector3(20000,0,0);
		extCam.localEulerAngles = new Vector3(90,0,0);
		Rotate camRot = extCam.gameObject.AddComponent<Rotate>();
		camRot.axis = new Vector3(0,0,1);
		camRot.speed = 1;
		GameObject hounsShip = GameObject.Find("HounsShipExterior");
		hounsShip.layer = 16;
		// Destroy takes effect at the end of the frame, so after the following yield the layers
		// manager no longer touches the ship when it is moved.
		Destroy(hounsShip.GetComponent<SpriteLayersManager>());
		yield return null;
		hounsShip.transform.position = new Vector3(18828,-4176,4);
		GameObject latExt = GameObject.Find("BriberioExterior");
		latExt.transform.position = new Vector3(21377,-6327,-387);
		latExt.transform.localEulerAngles = new Vector3(43,89,80);
		
		AO.TurnOnSprite("HounsShipExterior");
		AO.Instance.FadeIn(2f);
		iTween.ShakePosition(hounsShip,new Vector3(4,4,4),5f);
		yield return new WaitForSeconds(4f);
		AO.WarpMoveGlobal("LFGBeam",hounsShip.transform.position);
		GameObject beam = GameObject.Find("LFGBeam");
		beam.layer = 16;
		// The beam is unparented so its later moves and scaling do not follow its former parent.
		beam.transform.parent = null;
		AO.Play2dExplosion3dLayer(hounsShip.transform.position,false,new Vector2(30f,30),new Vector3(90,0,0));
		AO.TurnOffSprite("HounsShipExterior");
		// The beam's growth and its move to the Briberio exterior both take 1.5 s; the ship
		// explodes at 1.3 s, slightly before either finishes.
		StartCoroutine(beam.GetComponent<SpriteTranslator>().ChangeSpriteScaleLerp(new Vector2(10f,60),1.5f));
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(latExt.transform.position,beam,1.5f));
		yield return new WaitForSeconds(1.3f);
		AO.Play2dExplosion3dLayer(latExt.transform.position,false,new Vector2(30f,30),new Vector3(90,0,0));
		// The Briberio exterior is destroyed for good, so no later scene in this level can find
		// it.
		Destroy(latExt);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(22510,-219,0),beam,1f));
		AO.Instance.FadeOut(1f);
		yield return new WaitForSeconds(2f);
		// Each planet appears at the same point, (19800, -9000, 1.5); a call takes 3.1 s of waits,
		// followed here by a 1 s fade-out and a 1 s wait.
		yield return StartCoroutine(EnablePlanet("BasteBig",new Vector3(19800,-9000,1.5f)));
		AO.Instance.FadeOut(1f);
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(EnablePlanet("PelusiacPlanet",new Vector3(19800,-9000,1.5f)));
		AO.Instance.FadeOut(1f);
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(EnablePlanet("SETBig",new Vector3(19800,-9000,1.5f)));
		AO.Instance.FadeOut(1f);
		yield return new WaitForSeconds(1f);
		// The PelusiacPlanet object is reused for the fourth shot with its sprite changed to
		// "Earth".
		AO.ChangeSprite(GameObject.Find("PelusiacPlanet"),"Earth");
		yield return StartCoroutine(EnablePlanet("PelusiacPlanet",new Vector3(19800,-9000,1.5f)));
	}
	
	/// <summary>
	/// Shows the planet, resets the beam to (11345, -2000, 0), fades in for 1 s, then sends the
	/// beam over 2 s; at its halfway point a 100 by 100 explosion plays and the planet's sprite
	/// goes off.
	/// </summary>
	IEnumerator EnablePlanet(string planetName, Vector3 pos){
		GameObject beam = GameObject.Find("LFGBeam");
		AO.TurnOnSprite(planetName);
		GameObject.Find(planetName).transform.position = pos;
		beam.transform.position = new Vector3(11345,-2000,0);
		AO.Instance.FadeIn(1f);
		yield return new WaitForSeconds(1f);
		StartCoroutine(AO.Instance.MoveobjTowardsOverTime(new Vector3(25792f,-5000,0),beam,2f));
		yield return new WaitForSeconds(1f);
		AO.Play2dExplosion3dLayer(pos,false,new Vector2(100f,100),new Vector3(90,0,0));
		AO.TurnOffSprite(planetName);
		yield return new WaitForSeconds(1.1f);
	}
	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
}
public class PickUpMetalTray : DefaultEventSequence {

	
	IEnumerator pickTray(){
		// Here the flag is set before the item is picked up, the reverse of PickUpBreadSlice; the
		// tutorial check that follows is the same one.
		GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.hasMetalTray,true);
		Inventory.Instance.pickupInv("metalTray","metalTray");
		yield return null;
		if(GlobalVariablesHolder.Instance.CurrentLateroursState == GlobalVariablesHolder.BriberioState.Default && !GlobalVariablesHolder.Instance.GetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions)){
			yield return StartCoroutine(SequenceController.Instance.StartInnerSequence("InvInstruc"));
			GlobalVariablesHolder.Instance.SetGlobalBoolVar(GlobalVariablesHolder.GLBoolVarsEnums.readIntroInvInstructions,true);
		}
	}
	

	
	public override IEnumerator SequenceEnd () {
		
		yield return null;
	}
	
	
}
