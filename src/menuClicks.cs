/*
 * Makes a main-menu text label act as a button. The object's own name picks the action in
 * OnInputDown, and the enter, stay, exit and up input messages switch its sprite font between
 * white and orange. The sub-box actions run coroutines that each wait for
 * MainMenuEx2d.Instance.TurnOn with the same flags and then activate a named layer with a
 * back-button mode. Some of them also point joystick selection at the menu's BackButton. Other
 * actions shift boxes 4000 units along x, open web pages, rate the app, show a popup or start a
 * new game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class menuClicks : MonoBehaviour
{
	private exSpriteFont spFont;
    private Color32 regularColor;
    private Color32 hoverColor;
	
	// Use this for initialization
	void Start ()
	{
        spFont = GetComponent<exSpriteFont>();
        regularColor = new Color32(255,255,255,255);
        hoverColor = new Color32(237,103,3,255);
	}
    void OnDisable()
    {
        if (MainMenuEx2d.Instance == null)
        {
            return;
        }
    }

	void Hide()
	{
		GetComponent<AlignObjectBase>().Hide();
	}

	void Show()
	{
		GetComponent<AlignObjectBase>().Align();
	}
	
	public void OnInputDown()
	{
		// Keyed on the GameObject's name, so renaming the object in the scene drops its action;
		// names with no case do nothing.
		switch(gameObject.name)
		{
		case "NewGame":
			StartNewGame();
			break;
		case "LoadGame":
			StartCoroutine(LoadGame());
			break;
		case "QuitGame":
			Application.Quit();
			break;
		case "AchievementsMenuBut":
			StartCoroutine(Achievements());
			break;
		case "Settings":
			StartCoroutine(Settings());
			break;
		case "Extras":
			// Extras moves the grandparent box 4000 units along x and puts ExtrasBoxMM at its
			// parent's origin; BackMM undoes this by moving its own parent away and MainBox back.
			transform.parent.parent.localPosition += new Vector3(4000,0,0);
			Transform extrasBox = GameObject.Find("ExtrasBoxMM").transform;
			extrasBox.localPosition = Vector3.zero;
			break;
		case "Website":
			Application.OpenURL("http://www.pribetra.com");
			break;
		case "BackMM":
			Transform mainBox = GameObject.Find("MainBox").transform;
			mainBox.localPosition = Vector3.zero;
			transform.parent.localPosition += new Vector3(4000,0,0);
			break;
		case "News":
			// Instantiates the popup prefab from Resources, then limits joystick navigation to the
			// popup's two named buttons.
			GameObject popUpGObj = Instantiate(Resources.Load("PreFabs/AllScenes/PopUp") as GameObject) as GameObject;
			JoystickPadSelect.Instance.SetCurrentList( new JoystickPadSelect.TransformList(popUpGObj.transform, "PopUpButton,PopUpButton_Dismiss"));
			break;
		case "Help":
			StartCoroutine(HelpBox());
			break;
		case "Credits":
			Application.OpenURL("http://pribetra.com/");
			break;
		case "DropBoxMenuBut":
			StartCoroutine(OpenDropBoxMenu());
			break;
		case "CredsMenuBut":
			StartCoroutine(OpenCredsBox());
			break;
		case "RateButton":
			UniRate.Instance.RateIfNetworkAvailable();
			break;
		case "MMVERNUM":
			Application.OpenURL("http://pribetra.com/new-version-available/");
			break;
		case "Jukebox":
			StartCoroutine(OpenJukebox());
			break;
		case "webPurch":
			StartCoroutine(OpenIAP());
			break;
		}
		
	}
	
	void StartNewGame()
	{
		if(BackgroundMusic.Instance != null)
		{
			// The fade runs on this object (0.1 s fade plus a 0.5 s wait) and is not waited for;
			// the variables are reset and the intro state set before the fresh level load.
			StartCoroutine(BackgroundMusic.Instance.FadeOutChangeGlobalMusic(0.1f));
		}
		GlobalVariablesHolder.Instance.RESET();
		SaveSystemV1.Instance.saveLoaded = false;
		GlobalVariablesHolder.Instance.CurrentLateroursState = GlobalVariablesHolder.BriberioState.SETIntro;
		SaveSystemV1.Instance.LoadLevelFresh("Briberio");
	}
	

	IEnumerator HelpBox()
	{
		// The layer is activated only after TurnOn's coroutine has finished.
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("HelpBox","BackButtonQuits");
	}


	IEnumerator OpenIAP()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("InAppPurchase","BackButtonQuits");
	}
	
	IEnumerator OpenJukebox()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("OpenJukeBoxBox","BackButtonQuitsMMEx");
		// Joystick selection is then limited to the menu's BackButton.
		JoystickPadSelect.Instance.SetCurrentList(new JoystickPadSelect.TransformList(MainMenuEx2d.Instance.transform,"BackButton"));
	}
	
	IEnumerator Settings()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("SettingsTopLevel","BackButtonQuits");
	}
	
	IEnumerator OpenCredsBox()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("CreditsBox","BackButtonQuitsMMEx");
		JoystickPadSelect.Instance.SetCurrentList(new JoystickPadSelect.TransformList(MainMenuEx2d.Instance.transform,"BackButton"));
	}
	
	IEnumerator OpenDropBoxMenu()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("DropBoxSync","BackButtonQuitsMMEx");
	}
	
	IEnumerator LoadGame()
	{
		//disable main menu button box
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		
		
		//emable load menu button box
		MenuLoadSaveBox loadSvBox = MainMenuEx2d.Instance.transform.Find("LoadSaveBox").GetComponent<MenuLoadSaveBox>();
		// The load list is prepared on the LoadSaveBox child before its layer is activated.
		loadSvBox.ActivateLoad();
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("LoadSaveBox","BackButtonQuits");
	}
	
	IEnumerator Achievements()
	{
		yield return StartCoroutine(MainMenuEx2d.Instance.TurnOn(false,true,false,true));
		
		AchievementsBox achievementsBox = MainMenuEx2d.Instance.transform.Find("AchievementsBox").GetComponent<AchievementsBox>();
		// Items are created before the achievements layer is shown.
		achievementsBox.CreateItems();
		MainMenuEx2d.Instance.ActivateLayerSpecialBackButton("AchievementsBox","BackButtonQuits");
	}
	
	IEnumerator TwitterLogin()
	{
		yield return null;
		
	}
	
	void OnInputUp()
	{
        // Releasing the label restores white, as OnInputExit does.
        spFont.topColor = regularColor;
        spFont.botColor = regularColor;
	}
	
	void OnInputEnter()
	{
        spFont.topColor = hoverColor;
        spFont.botColor = hoverColor;
	}
	
	void OnInputStay()
	{
		// Each stay message repaints the hover colour.
		OnInputEnter();

	}
	
	void OnInputExit()
	{	
		spFont.topColor = regularColor;
        spFont.botColor = regularColor;
	}

}
