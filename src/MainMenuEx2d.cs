/*
 * Runs a menu that opens over gameplay. TurnOn records the current audio, time scale, cursor and
 * save-permission state, then mutes, freezes and repositions as asked. TurnOff restores that state
 * from the recorded values. Menu layers are shown by moving them to x 0 and hidden by moving them
 * to x 4000. hierarchyList works as a back stack for BackButton. Every button press arrives as a
 * name in InputButton, which sends it to layer navigation, quit prompts, settings sliders or save
 * and load prompts built from a shared prefab. KeybaordEsc decides which open element Escape
 * closes first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.IO;

public class MainMenuEx2d : MonoBehaviour {
	private Camera cam;
	private GameObject confirmBox;
	private GameObject topLevelBox;
	private GameObject saveMenuItem;
	private exSpriteFont playTime;
	private exSpriteFont Option1;
	private exSpriteFont Option2;
	private exSpriteFont AreYouSure;
	private SpriteClippingTranslator mainClip;
	/// <summary>
	/// Chooses what the shared Option1/Option2 answers mean in confirm and which texts
	/// confirmBoxToggle shows.
	/// </summary>
	private confirmMode currentConfMode;
	/// <summary>
	/// Set from outside this class; each slider coroutine keeps running only while this stays true.
	/// </summary>
	public bool holdingSlider;
	private GameObject volSlider;
	private GameObject walkSlider;
	private GameObject musSlider;
	private GameObject effectsSlider;
	/// <summary>
	/// Remembered as enabled or disabled by TurnOn so TurnOff can put back its previous state.
	/// </summary>
	private BoxCollider cancelWait;
	private bool cancelWaitEnabled;
	private bool mouseWaitEnabled;
	private CustomCursor.MouseZMode prevMouseZMode;
	public TextAsset versionFile;
	private bool newsPopupActive;
	public bool tempDisableEscape;
	/// <summary>
	/// Records the muteAudio argument of the last TurnOn; VolumeTranslater only applies volume live
	/// when the menu was opened unmuted.
	/// </summary>
	private bool muteAudioOnEnter = true;
	/// <summary>
	/// Non-null while a generic confirmation prompt is open; KeybaordEsc uses this to route Escape
	/// to CancelSaveLoad.
	/// </summary>
	private GameObject confBoxGeneric;
	/// <summary>
	/// Name of a layer whose back button closes the whole menu instead of stepping back; set by
	/// ActivateLayerSpecialBackButton and cleared on every TurnOn.
	/// </summary>
	private string layerBackButtonQuits = string.Empty;
	public delegate void MainMenuActionType();
	/// <summary>
	/// Static events raised when the menu opens (before the first frame wait in TurnOn) and when it
	/// finishes closing in TurnOff.
	/// </summary>
	public static event MainMenuActionType MenuOn;
	public static event MainMenuActionType MenuOff;

	private static MainMenuEx2d instance = null;

	private enum confirmMode {
		quitMain,
		exitGame,
	}
	
	public static MainMenuEx2d Instance {
		get {
			return instance;
		}
	}
	
	void OnEnable ()
	{
		// A second enabled instance only logs here and then replaces the first as the shared
		// Instance.
		if (instance != null)
			Debug.Log ("WHAT?!");


		instance = this;
	}
	
	void OnDisable ()
	{
		// Clears the shared reference even if another instance replaced this one after it was
		// enabled.
		instance = null;
	}
	public bool menuOn { get; private set; }

	string version = string.Empty;
	string buildDate = string.Empty;
	string buildTime = string.Empty;

	public string Version {
		get {
			return version;
		}
	}

	

	void Start () {
		// The top-level layer seeds the navigation state, so hierarchyList always starts with one
		// entry that BackButton can fall back to.
		currentActiveLayer = transform.Find("TopLevelMenu");
		previousLayer = transform.Find("TopLevelMenu");
		hierarchyList.Add(transform.Find("TopLevelMenu"));




		mainClip = GetComponent<SpriteClippingTranslator>();
		// Applies the stored main volume at startup. When the menu was opened muted, TurnOff
		// applies it again on close.
		AudioListener.volume = GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MainVolume);

		confirmBox = GameObject.Find("ConfirmationBox");
		topLevelBox = GameObject.Find("TopLevelMenu");

		saveMenuItem = GameObject.Find("Save");
		playTime = GameObject.Find("PlayTime").GetComponent<exSpriteFont>();
		Option1 = GameObject.Find("Option1").GetComponent<exSpriteFont>();
		Option2 = GameObject.Find("Option2").GetComponent<exSpriteFont>();
		AreYouSure = GameObject.Find("AreYouSure").GetComponent<exSpriteFont>();
		volSlider = GameObject.Find("Volume/VolSLiderBlock");
		walkSlider = GameObject.Find("walkSLiderBlock");
		musSlider = GameObject.Find("MusicVolume/VolSLiderBlock");
		effectsSlider = GameObject.Find("EffectsVolume/VolSLiderBlock");

		cancelWait = GameObject.Find("CancelWaiting").GetComponent<BoxCollider>();
		// The menu starts at x 4000. TurnOn brings it to x 0 and TurnOff sends it back.
		transform.localPosition = new Vector3(4000.0f, 1.430426f, 276.0f);

		// This camera converts pointer or touch screen positions into world space for
		// WalkingSpeedTrans.
		cam = GameObject.Find("Pointer").camera;

		if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
			// On mobile the video settings entry is removed from the settings layer entirely.
			Destroy ((transform.Find("SettingsBox/SettingsTopLevel/VideoSettings")).gameObject);
		}

		// Outside demo mode only one of ExitGame and RateButton stays active, chosen by platform.
		// In demo mode both stay active unless the check below hides RateButton.
		if (!GlobalVariablesHolder.demoMode) {
			if(GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile){
				transform.Find ("TopLevelMenu/ExitGame").gameObject.SetActive(false);
			}else{
				transform.Find ("TopLevelMenu/RateButton").gameObject.SetActive(false);
			}
		}

		GameObject uniRateManager = GameObject.Find("UniRateManager");


		// On mobile the rate button also needs a UniRateManager object in the scene, otherwise it
		// is hidden.
		if(uniRateManager==null && GlobalVariablesHolder.currentPlatform == GlobalVariablesHolder.Platform.Mobile) {			
			transform.Find ("TopLevelMenu/RateButton").gameObject.SetActive(false);
		
		}



		SpriteClippingTranslator menuLogoClip = transform.Find("TopLevelMenu/TopMenuClipping").GetComponent<SpriteClippingTranslator>();
		foreach(Transform trans in transform.Find("TopLevelMenu/MenuLogo")) { //whackiness cause setting clip widths on letters in title won't work when they're clipping other children.
			menuLogoClip.AddSpritePlane(trans.GetComponent<exPlane>());
		}
	}
	
	/// <summary>
	/// Opens the menu so it cannot be closed and goes straight to the load-last-auto-save prompt.
	/// DontAllowExit runs first so TurnOff refuses to close.
	/// </summary>
	public void deathMenu () {
		DontAllowExit ();
		StartCoroutine(deathMenuWait());
	}

	IEnumerator deathMenuWait(){
		Transform topLev = transform.Find ("TopLevelMenu");
		topLev.localPosition = new Vector3 (4000.0f, topLev.localPosition.y, topLev.localPosition.z);
		// hideTopLevel is true, so the top level is moved aside and only the auto-save prompt
		// built next is shown.
		yield return StartCoroutine(TurnOn(true,true, false, true));
		ActivateLoadLastAutoSave ();
	}

	public void TurnOnActivateLayer(string layerName, string backButAction) {
		StartCoroutine(TurnOnActLayerCon(layerName, backButAction));
	}	


	/// <summary>
	/// Waits for TurnOn to finish before activating the layer. Otherwise TurnOn's clearing of
	/// layerBackButtonQuits would undo the special back-button setup.
	/// </summary>
	public IEnumerator TurnOnActLayerCon(string layerName, string backButAction) {
		yield return StartCoroutine(TurnOn(true,true, false, true));
		ActivateLayerSpecialBackButton(layerName, backButAction);
	}

	bool allowClose = true;

	/// <summary>
	/// Holds the save permission recorded by DontAllowExit, which ReEnableExit puts back.
	/// </summary>
	bool allowSavingBeforeDisable = SaveSystemV1.Instance.allowSaving;


	/// <summary>
	/// Blocks closing: TurnOff returns early while allowClose is false. The close item and the fade
	/// backdrop collider are disabled so they cannot be clicked. Pair each call with ReEnableExit,
	/// because a second call would overwrite the recorded save permission with false.
	/// </summary>
	public void DontAllowExit() {
		allowClose = false;
		allowSavingBeforeDisable = SaveSystemV1.Instance.allowSaving;
		SaveSystemV1.Instance.allowSaving = false;
		GameObject closeB = transform.Find ("TopLevelMenu/close").gameObject;
		closeB.GetComponent<exSpriteFont> ().enabled = false;
		closeB.collider.enabled = false;
		GameObject.Find("FadeMainMenuBak").collider.enabled = false;
	}
	

	
	public void ReEnableExit() {
		allowClose = true;
		SaveSystemV1.Instance.allowSaving = allowSavingBeforeDisable;
		GameObject closeB = transform.Find ("TopLevelMenu/close").gameObject;
		closeB.GetComponent<exSpriteFont> ().enabled = true;
		closeB.collider.enabled = true;
		GameObject.Find("FadeMainMenuBak").collider.enabled = true;
	}

	/// <summary>
	/// Back stack of visited layers. The last entry is the current one, and ActivateLayer adds a
	/// layer only if it is not already listed.
	/// </summary>
	public List<Transform> hierarchyList = new List<Transform>();

	public IEnumerator Toggle(bool enable) {
		if(!enable) {
			yield return StartCoroutine(TurnOff());
		}else{


			yield return StartCoroutine(TurnOn(true,true, false, false));
			
		}
	}	




	bool savingStateBeforeEnteringMenu = false;
	bool ffEnabledUponEntrance = false;
	float previousTimeScale = 0;
	/// <summary>
	/// The first frame is always skipped before the allowClose check, so a close request still
	/// costs one frame even when it is refused.
	/// </summary>
	public IEnumerator TurnOff(){
		yield return null;
		if(!allowClose){
			yield break;
		}
		// Time is reset before the FastForward control is re-aligned, and only when the menu hid
		// it on entry.
		FastForward.Instance.ResetTime();
		if(ffEnabledUponEntrance){
			FastForward.Instance.Align();
		}
		AO.controlcenter.GetComponent<GameManager>().iMode = false;
		transform.localPosition = new Vector3(4000,0,transform.localPosition.z);
		// Pointer mode is restored only outside space scenes, while TurnOn always switches it on.
		if(!AO.controlcenter.GetComponent<GameManager>().spaceScene){
			AO.cursor.CursorPointerMode(true);
		}
		
		AO.cursor.noClickevent = false;
		if(cancelWaitEnabled)
			cancelWait.enabled = true;
		if(mouseWaitEnabled)
			AO.MouseWaitIcon(true);
		AO.cursor.mouseZIndex = prevMouseZMode;
		AudioListener.volume = GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MainVolume);
		// Restores the save permission recorded at the start of TurnOn, which TurnOn may have
		// turned off during waits or running sequences.
		SaveSystemV1.Instance.SetAllowSaving(savingStateBeforeEnteringMenu);
		menuOn = false;
		// previousTimeScale is the scale seen when TurnOn ran. Time is forced back to 0 only if
		// the game was already paused then; other values are left to
		// FastForward.Instance.ResetTime above.
		if(previousTimeScale==0) {
			Time.timeScale = 0.0f;
		}
		if(MenuOff != null) {
			MenuOff();
		}
	}

	private string currentGameToLoad = string.Empty;
	public Transform currentActiveLayer;
	public Transform previousLayer;

	private MenuLoadSaveBox.SaveFile currentSaveFile;
	protected bool loadLastAutoSaveActive = false;
	
	public JoystickPadSelect.TransformList prevLayerJoyPadList;
	
	/// <summary>
	/// Does nothing while a save is loading. Otherwise it runs over about three frames: event and
	/// layout, then the recorded-state capture and slider placement, then the FastForward hide and
	/// the time freeze. Callers that need the menu ready must wait on it with yield return
	/// StartCoroutine(...).
	/// </summary>
	public IEnumerator TurnOn(bool muteAudio, bool FreezeTime, bool disableBlackBaks, bool hideTopLevel) {

		if( SaveSystemV1.Instance.saveLoaded ) {
			yield break;
		}


		menuOn = true;
		if(MenuOn != null) {
			MenuOn();
		}
		yield return null;
		layerBackButtonQuits = string.Empty;
		// The border is synced to the screen first, because both clip areas below are sized from
		// its width and height (4 units smaller here, 10 in SyncTopBotFrames).
		GetComponent<SpriteBorderTranslator>().SyncToScreenSizePointerCam();
		SyncTopBotFrames();
		SpriteBorderTranslator border = GetComponent<SpriteBorderTranslator>();
		exClipping clip = transform.Find("TopLevelMenu/TopMenuClipping").GetComponent<exClipping>();
		clip.width = border.width - 4.0f;
		clip.height = border.height - 4.0f;
		// Remembers whether the wait icon was showing so TurnOff can show it again.
		if(AO.cursor.GetMouseCursor() == "mouseWait") {
			mouseWaitEnabled = true;
		}else {
			mouseWaitEnabled = false;
		}



		savingStateBeforeEnteringMenu = SaveSystemV1.Instance.allowSaving;
		// While the game is waiting or a sequence runs, saving is switched off for the time the
		// menu is open and restored by TurnOff.
		if(AO.waiting || SequenceController.Instance.sequenceRunning) {
			savingStateBeforeEnteringMenu = SaveSystemV1.Instance.allowSaving;
			SaveSystemV1.Instance.SetAllowSaving(false);
		}


		if(muteAudio) {
			AudioListener.volume = 0.0f;
		}
	
		muteAudioOnEnter = muteAudio;
		
		// A live cancel-wait collider is disabled while the menu is open and re-enabled by
		// TurnOff.
		if(cancelWait.enabled){
			cancelWaitEnabled = true;
			cancelWait.enabled = false;
		}else{
			cancelWaitEnabled = false;
		}
		
		// The Save item is clickable only when saving is allowed and the pointer is not the wait
		// cursor.
		if(SaveSystemV1.Instance.allowSaving && AO.cursor.currentPointer != "mouseWait" && !cancelWait.enabled) {
			SavingToggle(true);
		}else {
			SavingToggle(false);
		}
		 
		AO.cursor.noClickevent = true;
		AO.controlcenter.GetComponent<GameManager>().iMode = true;
		if(disableBlackBaks) {
			GetComponent<SpriteBorderTranslator>().enabled = false;
			transform.Find("FadeMainMenuBak").GetComponent<SpriteTranslator>().enabled = false;
		}else {
			GetComponent<SpriteBorderTranslator>().enabled = true;
			transform.Find("FadeMainMenuBak").GetComponent<SpriteTranslator>().enabled = true;
		}

		// Hours is the hours component, so days are dropped: 90061 seconds shows as "1h:1m:1s".
		TimeSpan t = TimeSpan.FromSeconds(SaveSystemV1.Instance.timer);

		playTime.text = "Play Time \n" + t.Hours + "h:" + t.Minutes + "m:" + t.Seconds + "s";
		
		// Maps main volume 0..1 onto slider x -92..92. For example, 0.5 gives 0.5 × 184 − 92 = 0,
		// the slider centre.
		float volX = GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MainVolume) / 1.0f * (92.0f - -92.0f) + -92.0f;
		volSlider.transform.localPosition = new Vector3(volX, volSlider.transform.localPosition.y, volSlider.transform.localPosition.z);
		
		// Maps walk speed 50..85 onto x -92..92. For example, 67.5 gives (17.5 / 35) × 184 − 92 =
		// 0.
		float walkX = (GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.PlayerWalkSpeed) - 50.0f) / 35.0f * (92.0f - -92.0f) + -92.0f;
		walkSlider.transform.localPosition = new Vector3(walkX, walkSlider.transform.localPosition.y, walkSlider.transform.localPosition.z);

		volX = AO.ConvertScale(GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.EffectsVolume), 0.0f, 1.0f, -92.0f, 92.0f);
		effectsSlider.transform.localPosition = new Vector3(volX, effectsSlider.transform.localPosition.y, effectsSlider.transform.localPosition.z);
		
		volX = AO.ConvertScale(GlobalVariablesHolder.Instance.GetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MusicVolume), 0.0f, 1.0f, -92.0f, 92.0f);
		musSlider.transform.localPosition = new Vector3(volX, musSlider.transform.localPosition.y, musSlider.transform.localPosition.z);

		if(!GlobalVariablesHolder.demoMode) {
			transform.Find ("DropBoxSync").GetComponent<DropBoxSyncing>().Start();
		}

		yield return null;
		// Recorded after two frame waits but before this call freezes time, so it reflects the
		// scale in effect before the menu's own freeze.
		previousTimeScale = Time.timeScale;
		if(!FastForward.Instance.hidden){
			FastForward.Instance.Hide();
			ffEnabledUponEntrance = true;
		}else{
			ffEnabledUponEntrance = false;
		}
		yield return null;
		if(FreezeTime) {
			Time.timeScale = 0.0f;
		}
		
		AO.cursor.CursorPointerMode(true);
		// The cursor's z mode is saved before the menu mode is set; TurnOff puts the saved value
		// back.
		prevMouseZMode = AO.cursor.mouseZIndex;
		AO.cursor.mouseZIndex = CustomCursor.MouseZMode.MainMenuMode;
		
		// In dev mode the Credits label shows the current sequence, scene state, level and player
		// object instead of its normal text.
		if(SequenceController.Instance!=null && GlobalVariablesHolder.devMode) {
			SpriteFontTranslator creditstext = transform.Find ("TopLevelMenu/Credits").GetComponent<SpriteFontTranslator>();
			string seq = string.Empty;
			if(SequenceController.Instance.currentSequence!=null) {
				seq = SequenceController.Instance.currentSequence;
			}
			string st = SceneStatesController.Instance.GetState();
			if(Application.loadedLevelName == "Briberio") {
				st = GlobalVariablesHolder.Instance.CurrentLateroursState.ToString();
			}
			creditstext.text = "SEQ: " + seq + "\nState: " + st + "\nLevel: " + Application.loadedLevelName + "\nPlayerCon: " + AO.player.name;
		}
		
		// Needs versionFile to be set and to hold at least three dash-separated parts; see
		// GetVersionInfo.
		GetVersionInfo();
		
		SpriteFontTranslator buildInfotext = transform.Find ("TopLevelMenu/More Games").GetComponent<SpriteFontTranslator>();
		buildInfotext.text = version.Replace(" ", string.Empty) + "Build Date: " + buildDate + " Time: " + buildTime;
		buildInfotext.text = "Ver: " + version;
		
		
		transform.localPosition = new Vector3(0,0,transform.localPosition.z);
		
		// hideTopLevel adds 4000 to the top level's current position rather than setting it. The
		// normal path resets it to zero and gives the joypad the top-level item list.
		if(hideTopLevel) {
			transform.Find("TopLevelMenu").localPosition += new Vector3(4000.0f, 0.0f, 0.0f);
		}else {
			transform.Find("TopLevelMenu").localPosition = Vector3.zero;
			JoyPadFirstLevel();
		}
	}
	
	void JoyPadFirstLevel() {
		// The comma-separated names are the top-level children the joypad can select, in order.
		JoystickPadSelect.Instance.SetCurrentList( new JoystickPadSelect.TransformList( instance.transform.Find("TopLevelMenu") , "close,Load,Save,Extras,Settings,ExitGame") );
		JoystickPadSelect.Instance.currentList.singleDimension = true;
	}
	
	/// <summary>
	/// Checks run in priority order, and each press closes only the first match: news popup,
	/// auto-save prompt, generic confirmation, quit confirmation, sub-layer back button. On Android
	/// an otherwise idle Escape asks to exit the game; on other platforms it closes the menu.
	/// </summary>
	public void KeybaordEsc() {
		if(tempDisableEscape) {
			return;
		}
		if(newsPopupActive) {
			TurnOffNewsPopup();
		}else if(loadLastAutoSaveActive) {
			CancelLoadLastAutoSave();
		}else if(confBoxGeneric != null) {
			CancelSaveLoad();
		}else if(confirmBox.transform.localPosition.x == 0) {
				confirmBoxToggle(false);
		}else if(transform.Find("BackButton").localPosition.x == 0) {
			BackButton();
		}else if(Application.platform == RuntimePlatform.Android) {
			currentConfMode = confirmMode.exitGame;
			confirmBoxToggle(true);
		}else {
			StartCoroutine(TurnOff());
		}
	}
	
	
	void SyncTopBotFrames() {
		SpriteBorderTranslator border = GetComponent<SpriteBorderTranslator>();
		mainClip.width = border.width - 10.0f;
		mainClip.height = border.height - 10.0f;
	}
	/// <summary>
	/// The disabled state both turns off the collider and greys the label to RGB 78,78,78.
	/// </summary>
	void SavingToggle(bool on) {
		if( on ) {
			saveMenuItem.collider.enabled = true;
			saveMenuItem.GetComponent<exSpriteFont>().topColor = new Color32( 255, 255, 255, 255 ) ;
			saveMenuItem.GetComponent<exSpriteFont>().botColor = new Color32( 255, 255, 255, 255 ) ;

		}else {
			saveMenuItem.collider.enabled = false;
			saveMenuItem.GetComponent<exSpriteFont>().topColor = new Color32( 78, 78, 78, 255 );
			saveMenuItem.GetComponent<exSpriteFont>().botColor = new Color32( 78, 78, 78, 255 );
		}
	}
	
	public void TurnOffNewsPopup() {
		if( newsPopupActive ) {
			Destroy(GameObject.Find ("PopUp"));
			newsPopupActive = false;
		}
	}
		
	/// <summary>
	/// Maps a pressed item's name, or the overrideName its button script supplies, to an action.
	/// Names not listed are ignored.
	/// </summary>
	public void InputButton(string nm) {
		switch( nm ) {
		case "ExitGame":
			currentConfMode = confirmMode.exitGame;
			confirmBoxToggle ( true );
			break;
		case "Load":
			Transform lsbox1 = transform.Find ("LoadSaveBox");
			lsbox1.GetComponent<MenuLoadSaveBox>().ActivateLoad();
			ActivateLayer( lsbox1 );
			break;
		case "Save":
			Transform lsbox2 = transform.Find ("LoadSaveBox");
			lsbox2.GetComponent<MenuLoadSaveBox>().ActivateSaves();
			ActivateLayer( lsbox2 );
			break;
		case "More Games":
			Application.OpenURL("http://game-studio.example/");
			break;
		case "Credits":
			Application.OpenURL ("http://game-studio.example/");
			break;
		case "QuitToMainMenu":
			currentConfMode = confirmMode.quitMain;
			confirmBoxToggle ( true );
			break;
		case "VolSLiderBlock":
			StartCoroutine(volSlide( ));
			break;
		case "walkSLiderBlock":
			StartCoroutine(walkSlide( ));
			break;
		case "MusicVolume":
			StartCoroutine(musicSlide());
			break;
		case "EffectsVolume":
			StartCoroutine(effectsSlide());
			break;
		case "Option1":
			// Option1 and Option2 mean different things depending on currentConfMode, so confirm
			// decides.
			confirm ( nm );
			break;
		case "Option2":
			confirm ( nm );
			break;
		case "AchievementsTopLevMenuButton":
			Transform achbut = transform.Find ("AchievementsBox");
			achbut.GetComponent<AchievementsBox>().CreateItems();
			ActivateLayer ( achbut );
			break;
		case "ClearAch":
			Achievements.Instance.ClearAchievements();
			BackButton ( );
			break;
		case "close":
			// Goes through TurnOff, which does nothing while DontAllowExit is in effect.
			StartCoroutine(Toggle ( false ));
			break;
		case "LoadGame":
			LoadGame();
			break;
		case "ReplaceSave":
			ReplaceSave();
			break;
		case "DeleteSave":
			DeleteSave();
			break;
		case "CancelSaveLoad":
			CancelSaveLoad();
			break;
		case "LoadLastAutoSave":
			LoadLastAutoSave();
			break;
		case "CancelLoadLastAutoSave":
			CancelLoadLastAutoSave();
			break;
		case "BackButtonQuits":
			BackButtonQuits();
			break;
		case "BackButtonQuitsMMEx":
			BackButtonQuits();
			break;
		case "OpenJukeBox":
			Application.LoadLevel("SceneTemplate");
			break;
		case "News":
			// The popup stays until TurnOffNewsPopup destroys it by its "PopUp" name, so the
			// rename here is required.
			GameObject go = (GameObject)Instantiate( (GameObject)Resources.Load("PreFabs/AllScenes/PopUp"));
			go.name = "PopUp";
			newsPopupActive = true;
			JoystickPadSelect.Instance.SetCurrentList(new JoystickPadSelect.TransformList( go.transform, "PopUpButton,PopUpButton_Dismiss" ));
			break;
		case "RateButton":
			UniRate.Instance.RateIfNetworkAvailable();
			break;
		case "Website":
			Application.OpenURL("http://www.game-studio.example");
			break;
		}
	}
	
	
	/// <summary>
	/// Showing a layer sets its x to 0 and keeps its y and z. The box collider size is read before
	/// the move and set again now and on the next frame through FixCol.
	/// </summary>
	private void ToggleMenuLayer(Transform layerTrans, bool on) {
		if(on) {
			Vector3 colSize = Vector3.zero;
			if(layerTrans.GetComponent<BoxCollider>()) {
					colSize = layerTrans.GetComponent<BoxCollider>().size;
			}
			layerTrans.localPosition = new Vector3(0,layerTrans.localPosition.y,layerTrans.localPosition.z);
			if(layerTrans.GetComponent<BoxCollider>()) {
				layerTrans.GetComponent<BoxCollider>().size = colSize;
				StartCoroutine(FixCol(colSize, layerTrans));
			}
		}else {
			layerTrans.localPosition = new Vector3(4000,layerTrans.localPosition.y,layerTrans.localPosition.z);
		}
	}
	
	IEnumerator FixCol(Vector3 size, Transform trans) {
		trans.GetComponent<BoxCollider>().size = size;
		yield return null;
		trans.GetComponent<BoxCollider>().size = size;
	}
	
	/// <summary>
	/// Must run after ActivateLayer, because ShowBackButton inside it resets backButton and
	/// overrideName. Here the back button is switched to the given action, and BackButton later
	/// closes the menu when this layer is current.
	/// </summary>
	public void ActivateLayerSpecialBackButton(string LayerName, string BackButtonAction) {
		ActivateLayer(GameObject.Find(LayerName).transform);
		
		MainMenuEx2dButtons buttonScript = transform.Find ("BackButton").GetComponent<MainMenuEx2dButtons>();
		buttonScript.backButton = false;
		buttonScript.overrideName = BackButtonAction;
		layerBackButtonQuits = LayerName;
	}	
	
	/// <summary>
	/// The outgoing layer's joypad list is saved in prevLayerJoyPadList, which BackButton restores
	/// before stepping back.
	/// </summary>
	public void ActivateLayer(Transform layerTrans) {
		ToggleMenuLayer(currentActiveLayer, false);
		ToggleMenuLayer(layerTrans, true);
		previousLayer = currentActiveLayer;		
		prevLayerJoyPadList = JoystickPadSelect.Instance.currentList;
		currentActiveLayer = layerTrans;
		if(!hierarchyList.Contains(currentActiveLayer)) {
			hierarchyList.Add(currentActiveLayer);
		}
		if(layerTrans.name == "TopLevelMenu") {
			HideBackButton();
		}else {
			ShowBackButton();
		}
	}
	/// <summary>
	/// Same as ActivateLayer except that previousLayer and hierarchyList are left unchanged, so
	/// BackButton skips this layer.
	/// </summary>
	public void ActivateLayerDontRememberCurrent(Transform layerTrans) {
		ToggleMenuLayer(currentActiveLayer, false);
		ToggleMenuLayer(layerTrans, true);
		prevLayerJoyPadList = JoystickPadSelect.Instance.currentList;
		currentActiveLayer = layerTrans;
		if(layerTrans.name == "TopLevelMenu") {
			HideBackButton();
		}else {
			ShowBackButton();
		}
	}

	
	public void HideBackButton() {
		transform.Find ("BackButton").localPosition = new Vector3(4000,0,0);
	}
	
	public void ShowBackButton() {
		transform.Find ("BackButton").localPosition = new Vector3(0,-88.0f,-20.0f);
		transform.Find ("BackButton/MM_BotBlocker").GetComponent<SpriteTranslator>().width = GetComponent<SpriteBorderTranslator>().width - 4.0f;
		MainMenuEx2dButtons buttonScript = transform.Find ("BackButton").GetComponent<MainMenuEx2dButtons>();
		buttonScript.backButton = true;
		buttonScript.overrideName = string.Empty;
	}
	
	/// <summary>
	/// Pops the current layer and activates the new last entry, which is already listed and so not
	/// added again. For example, [Top, Settings, Audio] becomes [Top, Settings] and shows Settings.
	/// </summary>
	public void BackButton() {
		if(currentActiveLayer.name == layerBackButtonQuits) {
			BackButtonQuits();
		}else {
			hierarchyList.Remove(hierarchyList[hierarchyList.Count-1]);
			// The joypad list is restored before ActivateLayer, which then records that restored
			// list as the new prevLayerJoyPadList.
			JoystickPadSelect.Instance.currentList = prevLayerJoyPadList;
			ActivateLayer(hierarchyList[hierarchyList.Count-1]);
		}
	}
	
	/// <summary>
	/// Closes the menu and resets navigation to the top level alone. The current layer is shifted
	/// 2000 further along x before the reset.
	/// </summary>
	public void BackButtonQuits() {
		StartCoroutine (TurnOff());
		currentActiveLayer.localPosition += new Vector3(2000.0f,0,0);
		currentActiveLayer = transform.Find("TopLevelMenu");
		previousLayer = null;
		hierarchyList.Clear();
		hierarchyList.Add(currentActiveLayer);
	}
	
	/// confrim exit game
	public void confirm(string buttonName) {
		// Option1 is the confirming answer: quit to the main menu scene or quit the application.
		// Option2 only closes the prompt.
		switch( currentConfMode ) {
		case confirmMode.quitMain:
			if(buttonName == "Option1" ) {
				SaveSystemV1.Instance.LoadLevelFresh("Bik_MainMenu");
			}
			if(buttonName == "Option2" ) {
				confirmBoxToggle ( false );
			}
			break;
		case confirmMode.exitGame:
			if(buttonName == "Option1") {
				Application.Quit();
			}
		
			if(buttonName == "Option2") {
				confirmBoxToggle ( false );
			}

			break;
		}
		
	}
	
	
	/// on or off
	public void confirmBoxToggle ( bool on ) {
		// The prompt and the top-level box swap places between x 0 and x 1000, so only one of them
		// sits at x 0.
		if( on ) {
			switch( currentConfMode ) {
			case confirmMode.quitMain:
				AreYouSure.text = "Are you sure you \n want to quit?";
				Option1.text = "Of course!";
				Option2.text = "Failure is not an option.";
				break;
			case confirmMode.exitGame:
				AreYouSure.text = "Are you sure you \n want to quit?";
				Option1.text = "Abandon all hope.";
				Option2.text = "Never!";
				break;
			}
			confirmBox.transform.localPosition = new Vector3(0,confirmBox.transform.localPosition.y,confirmBox.transform.localPosition.z);
			topLevelBox.transform.localPosition = new Vector3(1000.0f,topLevelBox.transform.localPosition.y,topLevelBox.transform.localPosition.z);
		}else {
			confirmBox.transform.localPosition = new Vector3(1000.0f,confirmBox.transform.localPosition.y,confirmBox.transform.localPosition.z);
			topLevelBox.transform.localPosition = new Vector3(0,topLevelBox.transform.localPosition.y,topLevelBox.transform.localPosition.z);
		}
	}
	
	
	
	
	
	
	/// Sliders
	public IEnumerator volSlide()
	{
		// If the slider is not being held when the coroutine starts, it ends at once. Otherwise it
		// updates every frame until the hold is released.
		if (holdingSlider)
		{
			while (holdingSlider)
			{
				VolumeTranslater();
				yield return 0;
			}
		}
	}
	public IEnumerator musicSlide()
	{
		if (holdingSlider)
		{
			while (holdingSlider)
			{
				MusicVolumeTranslator();
				yield return null;
			}
		}
	}
	
	private void MusicVolumeTranslator() {
		Transform musBlock = musSlider.transform;
		Vector3 volPos = musBlock.localPosition;
		// Slider x -92..92 maps linearly to 0..1. For example, x 46 gives 0.75.
		float volx = AO.ConvertScale(volPos.x, -92.0f, 92.0f, 0.0f, 1.0f);
		BackgroundMusic.SetBackgroundMusicVolume(volx);
	}
	private void EffectsVolumeTranslator() {
		Transform musBlock = effectsSlider.transform;
		Vector3 volPos = musBlock.localPosition;
		float volx = AO.ConvertScale(volPos.x, -92.0f, 92.0f, 0.0f, 1.0f);
		SoundEffects.SetSoundEffectsVolume(volx);
	}
	public IEnumerator effectsSlide()
	{
		if (holdingSlider)
		{
			while (holdingSlider)
			{
				EffectsVolumeTranslator();
				yield return null;
			}
		}
	}
	
	public IEnumerator walkSlide()
	{
		if (holdingSlider)
		{
			while (holdingSlider)
			{
				WalkingSpeedTrans();
		
				yield return 0;
			}
		}
	}
	
	
	public void VolumeTranslater()
	{
		// Slider x -92..92 maps to 0..1 and is always stored. AudioListener is only changed while
		// the menu was opened unmuted, because TurnOff applies the stored value on close.
		float volx = (volSlider.transform.localPosition.x - -92.0f) / (92.0f - -92.0f) * (1.0f - 0.0f) + 0.0f;
		GlobalVariablesHolder.Instance.SetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.MainVolume, volx);
		if (!muteAudioOnEnter)
			AudioListener.volume = volx;
	}
	
	/// <summary>
	/// Unlike the volume sliders, this method moves the slider itself. It puts the knob at the
	/// pointer or first touch world x, clamps its local x to -92..92, then maps that to a speed of
	/// 50..85.
	/// </summary>
	public void WalkingSpeedTrans()
	{
		Vector3 wPos;
		switch (GlobalVariablesHolder.currentPlatform)
		{
		case GlobalVariablesHolder.Platform.Default:
			wPos = cam.ScreenToWorldPoint(CustomCursor.ScreenPos);
			break;
		case GlobalVariablesHolder.Platform.Mobile:

			if (AO.cursor.showingMouseCursor)
				wPos = cam.ScreenToWorldPoint(CustomCursor.ScreenPos);
			else	
			wPos = cam.ScreenToWorldPoint(Input.GetTouch(0).position);

			break;
		default:
			// On other platforms the slider is moved to world x 0 before clamping.
			wPos = new Vector3(0, 0, 0);
			break;
		}
		
		
		walkSlider.transform.position = new Vector3(wPos.x, walkSlider.transform.position.y, walkSlider.transform.position.z);
		if (walkSlider.transform.localPosition.x > 92.0f)
			walkSlider.transform.localPosition = new Vector3(92.0f, walkSlider.transform.localPosition.y, walkSlider.transform.localPosition.z);
		if (walkSlider.transform.localPosition.x < -92.0f)
			walkSlider.transform.localPosition = new Vector3(-92.0f, walkSlider.transform.localPosition.y, walkSlider.transform.localPosition.z);
	
		// For example, local x 46 gives (138 / 184) × 35 + 50 = 76.25.
		float walkSpeed = (walkSlider.transform.localPosition.x - -92.0f) / (92.0f - -92.0f) * (85.0f - 50.0f) + 50.0f;


		GlobalVariablesHolder.Instance.SetGlobalFloatVar(GlobalVariablesHolder.GLFloatVarsEnums.PlayerWalkSpeed, walkSpeed);
	
	}
	
	
	//Confirmation Boxes
	public void ActivateLoadConfBox( MenuLoadSaveBox.SaveFile saveFile ) {
		HideBackButton();
		Transform lboxtrans = transform.Find ("LoadSaveBox");

		// The load/save list is shifted by +4000 while the prompt is open. CancelSaveLoad shifts
		// it back by the same amount, so each opened prompt needs exactly one cancel.
		lboxtrans.localPosition += new Vector3(4000,0,0);
		
		GameObject confBox = (GameObject)Instantiate((GameObject)Resources.Load ("PreFabs/AllScenes/Menu/ConfirmationBoxGeneric"));
		
		Transform confTrans = confBox.transform;
		// The prompt is parented under the menu and renamed so CancelSaveLoad can find and destroy
		// it with transform.Find.
		confTrans.parent = transform;
		
		confBox.name = "ConfirmationBoxGeneric";
		confTrans.localPosition = new Vector3(0,0,-4);

		// Every "AS_" and ".sav" is removed for display, so "AS_Slot.sav" shows as "Slot".
		string SaveFileNameNoPost = saveFile.fileName.Replace("AS_", string.Empty).Replace(".sav", string.Empty);
		
		//GUI stuff/name
		confTrans.Find("DescTxt").GetComponent<SpriteFontTranslator>().text = "Load: \n" + SaveFileNameNoPost;
		confTrans.Find("AreYouSure").GetComponent<SpriteFontTranslator>().text = "Are you sure?";
		
		//YES-LOAD
		Transform loadYes = confTrans.Find("Option1");
		loadYes.GetComponent<SpriteFontTranslator>().text = "Yes!";
		loadYes.GetComponent<MainMenuEx2dButtons>().overrideName = "LoadGame";
		
		//NO-CANCEL
		Transform loadNo = confTrans.Find("Option2");
		loadNo.GetComponent<SpriteFontTranslator>().text = "Never!";
		loadNo.GetComponent<MainMenuEx2dButtons>().overrideName = "CancelSaveLoad";

		confBoxGeneric = confBox;
		// The chosen file name waits here until LoadGame, ReplaceSave or DeleteSave consumes it.
		currentGameToLoad = saveFile.fileName;
	}
	
	public void LoadGame() {
		AO.MouseWaitIcon(true);
		// The load starts before CancelSaveLoad, which clears currentGameToLoad, so this order
		// must stay.
		SaveSystemV1.Instance.Menuload(currentGameToLoad);
		CancelSaveLoad();
	}
	
	
	public void ActivateSaveOverConfBox( string FileName ) {
		// Builds the prompt only if the file exists. The overload below also returns when no
		// SaveFile object is found for the name.
		if( SaveSystemV1.Instance.SaveExists( FileName ) ) {
			Debug.Log (FileName);
			ActivateSaveOverConfBox(transform.Find ("LoadSaveBox").GetComponent<MenuLoadSaveBox>().getSaveFile(FileName));
		}
	}
	
	
	public void ActivateSaveOverConfBox( MenuLoadSaveBox.SaveFile saveFile ) {
		
		//return unless valid save or save overwrite can happen
		if(saveFile == null) {
			return;
		}
		
		HideBackButton();
		Transform lboxtrans = transform.Find ("LoadSaveBox");

		lboxtrans.localPosition += new Vector3(4000,0,0);
		
		GameObject confBox = (GameObject)Instantiate((GameObject)Resources.Load ("PreFabs/AllScenes/Menu/ConfirmationBoxGeneric"));
		
		Transform confTrans = confBox.transform;
		confTrans.parent = transform;
		
		confBox.name = "ConfirmationBoxGeneric";
		confTrans.localPosition = new Vector3(0,0,-4);

		string SaveFileNameNoPost = saveFile.fileName.Replace("AS_", string.Empty).Replace(".sav", string.Empty);
		
		//GUI stuff/name
		confTrans.Find("AreYouSure").GetComponent<SpriteFontTranslator>().text = "Are you sure?";
		confTrans.Find("DescTxt").GetComponent<SpriteFontTranslator>().text = "Replace savegame: \n" + SaveFileNameNoPost;
		
		//YES-REPLACE
		Transform loadYes = confTrans.Find("Option1");
		loadYes.GetComponent<SpriteFontTranslator>().text = "Yes!";
		loadYes.GetComponent<MainMenuEx2dButtons>().overrideName = "ReplaceSave";
		
		//NO-CANCEL
		Transform loadNo = confTrans.Find("Option2");
		loadNo.GetComponent<SpriteFontTranslator>().text = "Never!";
		loadNo.GetComponent<MainMenuEx2dButtons>().overrideName = "CancelSaveLoad";
		
		confBoxGeneric = confBox;
		currentGameToLoad = saveFile.fileName;
	}
	
	void ReplaceSave() {
		// The overwrite happens first, then the list is rebuilt, then the prompt is closed.
		SaveSystemV1.Instance.MenuSaveReplace(currentGameToLoad);
		RefreshSaveList();
		CancelSaveLoad();
	}

	public void RefreshSaveList() {
		MenuLoadSaveBox var = transform.Find ("LoadSaveBox").GetComponent<MenuLoadSaveBox>();
		var.ActivateSaves();
	}
	
	public void ActivateDelSaveConfBox( MenuLoadSaveBox.SaveFile saveFile ) {
		HideBackButton();
		Transform lboxtrans = transform.Find ("LoadSaveBox");

		lboxtrans.localPosition += new Vector3(4000,0,0);
		
		GameObject confBox = (GameObject)Instantiate((GameObject)Resources.Load ("PreFabs/AllScenes/Menu/ConfirmationBoxGeneric"));
		
		Transform confTrans = confBox.transform;
		confTrans.parent = transform;
		
		confBox.name = "ConfirmationBoxGeneric";
		confTrans.localPosition = new Vector3(0,0,-4);

		string SaveFileNameNoPost = saveFile.fileName.Replace("AS_", string.Empty).Replace(".sav", string.Empty);
		
		//GUI stuff/name
		confTrans.Find("DescTxt").GetComponent<SpriteFontTranslator>().text = "Delete savegame: \n" + SaveFileNameNoPost;
		
		//YES-Delete
		Transform loadYes = confTrans.Find("Option1");
		loadYes.GetComponent<SpriteFontTranslator>().text = "Yes!";
		loadYes.GetComponent<MainMenuEx2dButtons>().overrideName = "DeleteSave";
		
		//NO-CANCEL
		Transform loadNo = confTrans.Find("Option2");
		loadNo.GetComponent<SpriteFontTranslator>().text = "Never!";
		loadNo.GetComponent<MainMenuEx2dButtons>().overrideName = "CancelSaveLoad";
		
		confBoxGeneric = confBox;
		// Kept alongside the name so DeleteSave can remove the matching button from the list.
		currentSaveFile = saveFile;
		currentGameToLoad = saveFile.fileName;
	}
	
	void DeleteSave() {
		// The file is deleted only if present; in both cases its button is removed and the layout
		// rebuilt.
		if(File.Exists(SaveSystemV1.saveDirectory + "/" + currentGameToLoad)){
			File.Delete(SaveSystemV1.saveDirectory + "/" + currentGameToLoad);
		}
		
		MenuLoadSaveBox var = transform.Find ("LoadSaveBox").GetComponent<MenuLoadSaveBox>();
		var.DestroyButton(currentSaveFile);
		var.RefreshButtonLayout();
		CancelSaveLoad();
	}
	
	public void CancelSaveLoad() {
		confBoxGeneric = null;
		
		
		// Tries the renamed child first, then a scene-wide object with the default clone name.
		// Either way the load/save box is shifted back by 4000 and the back button shown.
		if(transform.Find ("ConfirmationBoxGeneric")) {
			Destroy ( transform.Find("ConfirmationBoxGeneric").gameObject );
		}
		else if(GameObject.Find ("ConfirmationBoxGeneric(Clone)")) {
			Destroy ( GameObject.Find ("ConfirmationBoxGeneric(Clone)") );
		}
		currentGameToLoad = string.Empty;
		Transform lboxtrans = transform.Find("LoadSaveBox");
		lboxtrans.localPosition -= new Vector3(4000, 0,0);
		ShowBackButton();
	}
	
	/// <summary>
	/// Reuses the generic prompt for the newest auto-save. The flag set at the end makes Escape
	/// call CancelLoadLastAutoSave.
	/// </summary>
	public void ActivateLoadLastAutoSave() {
		HideBackButton();
		currentGameToLoad = SaveSystemV1.Instance.LatestAutoSaveName;

		Transform lboxtrans = transform.Find ("LoadSaveBox");

		lboxtrans.localPosition += new Vector3(4000,0,0);
		
		GameObject confBox = (GameObject)Instantiate((GameObject)Resources.Load ("PreFabs/AllScenes/Menu/ConfirmationBoxGeneric"));
		
		Transform confTrans = confBox.transform;
		confTrans.parent = transform;
		
		confBox.name = "ConfirmationBoxGeneric";
		confBoxGeneric = confBox;
		confTrans.localPosition = new Vector3(0,0,-4);
		
		confTrans.Find("AreYouSure").GetComponent<SpriteFontTranslator>().text = "Load Last Auto Save?";
		confTrans.Find("DescTxt").GetComponent<SpriteFontTranslator>().text = currentGameToLoad.Replace(".sav", string.Empty);
		//YES
		Transform loadYes = confTrans.Find("Option1");
		loadYes.GetComponent<SpriteFontTranslator>().text = "Yes!"; 
		loadYes.GetComponent<MainMenuEx2dButtons>().overrideName = "LoadLastAutoSave";
		
		//NO
		Transform loadNo = confTrans.Find("Option2");
		loadNo.GetComponent<SpriteFontTranslator>().text = "Never!";
		loadNo.GetComponent<MainMenuEx2dButtons>().overrideName = "CancelLoadLastAutoSave";
		
		loadLastAutoSaveActive = true;
	}
	
	void LoadLastAutoSave() {
		LoadGame();
	}
	
	void CancelLoadLastAutoSave() {
		Transform topLev = transform.Find ("TopLevelMenu");
		// Brings the top level back to x 0, which hideTopLevel moved away during the death flow,
		// then destroys the prompt without shifting the load/save box.
		topLev.localPosition = new Vector3(0, topLev.localPosition.y, topLev.localPosition.z);
		
		confBoxGeneric = null;
		Destroy ( transform.Find("ConfirmationBoxGeneric").gameObject );
		currentGameToLoad = string.Empty;
		loadLastAutoSaveActive = false;
	}

	public void GetVersionInfo() {
		// Expects text with at least two '-' separators. Fewer parts throw
		// IndexOutOfRangeException. "a - b - c" gives version "a", date "b" and time "c" with
		// spaces removed.
		string[] stlist = versionFile.text.Split(new char[]{'-'});
		version = Regex.Replace(stlist[0], @"\s+", string.Empty);
		buildDate = stlist[1].Replace(" ", string.Empty);
		buildTime = stlist[2].Replace(" ", string.Empty);


	}
}
