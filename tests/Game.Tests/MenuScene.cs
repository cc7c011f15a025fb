using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A level's state component for the made-up level Observatory, named as the game names them.
public class State_Observatory_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
}

// The menus' part of the scenes, as the levels and the prefabs hold them: the framework with the
// MainMenuEx2d prefab and its pages, the title level Bik_MainMenu (its boxes of menuClicks buttons and
// its state) and the made-up level Observatory (a jukebox, a shir-shir nest). A click goes through
// Input, the cursor, the framework's Pointer camera (looking down, so the screen shows x and z and y is
// depth) and testTouch on Camera2d, onto the nearest collider on the pointer layer: under the camera's
// view the title's buttons lie at y 0, the menu's back at 10 and the menu's buttons at 20, each page on
// its own spots.
static class Menus
{
	public const string Title = "Bik_MainMenu";
	public const string Level = "Observatory";
	const int PointerLayer = 13;
	const float Up = 20f;

	/// <summary>A fresh game that loads the level and runs until its state has loaded; returns the save
	/// folder.</summary>
	public static string Load(string level)
	{
		string save = Framework.Fresh();
		Runtime.Levels.Add(Level);
		Runtime.LevelLoader = Populate;
		Application.LoadLevel(level);
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == level && !SceneStatesController.stateLoading, 10));
		return save;
	}

	static void Populate(string level)
	{
		if (!Framework.LevelStart(level) || level != Title && level != Level)
			return;
		Framework.Level("Bik", typeof(EatenByShirShir));
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		GameObject center = GameObject.Find("Control Center");
		center.AddComponent<DefaultScriptsFinishedLoading>();
		center.AddComponent<SecondarSequenceRunner>();
		center.AddComponent<InputManagerRenvevik>();
		center.AddComponent<JoystickButtons>();
		Framework.Sprite("buttonReveal", null);
		Framework.Sprite("buttonMenu", null);
		GameObject music = new GameObject("Background Music");
		music.AddComponent<AudioSource>();
		Framework.Child("Background Music 2", music.transform).AddComponent<AudioSource>();
		music.AddComponent<BackgroundMusic>();
		new GameObject("Achievements").AddComponent<Achievements>();
		MainMenu();
		if (level == Title)
			TitleBoxes();
		else
			Observatory();
	}

	/// <summary>A point in the Pointer camera's view: x and z from its centre, y from a plane 100 below it,
	/// so that a held scroll button's grown collider still lies under the camera.</summary>
	static Vector3 InView(float x, float y, float z)
	{
		return GameObject.Find("Pointer").transform.position + new Vector3(x, y - 100f, z);
	}

	// ---- clicks and keys

	/// <summary>Waits for the named object to be on the screen, moves the mouse onto its collider, waits for
	/// the cursor, presses the left button for the given frames, does what is to be done while it is held
	/// and releases it.</summary>
	public static void Click(string name, int held = 1, Action pressed = null)
	{
		Click(GameObject.Find(name), held, pressed);
	}

	public static void Click(GameObject target, int held = 1, Action pressed = null)
	{
		Vector3 at = Vector3.zero;
		Assert.True(Runtime.RunUntil(() => OnScreen(at = AO.pCam.WorldToScreenPoint(target.collider.bounds.center)), 10), target.name + " is not on the screen");
		ClickAt(at, held, pressed);
	}

	static bool OnScreen(Vector3 s)
	{
		return s.x >= 0f && s.x <= Screen.width && s.y >= 0f && s.y <= Screen.height;
	}

	public static void ClickAt(Vector3 screen, int held = 1, Action pressed = null)
	{
		Input.SetMousePosition(new Vector3(screen.x, screen.y, 0f));
		Runtime.Run(2);
		Input.SetMouseButton(0, true);
		Runtime.Run(held);
		if (pressed != null)
			pressed();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	public static void Press(KeyCode key)
	{
		Input.SetKey(key, true);
		Runtime.Step();
		Input.SetKey(key, false);
		Runtime.Step();
	}

	public static void Type(string text)
	{
		foreach (char c in text)
			Press((KeyCode)Enum.Parse(typeof(KeyCode), c.ToString().ToUpperInvariant()));
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<exSpriteFont>().text;
	}

	/// <summary>The URLs the game opened from now on.</summary>
	public static List<string> Opened()
	{
		List<string> urls = new List<string>();
		Action<LogType, string> before = Runtime.LogHandler;
		Runtime.LogHandler = (type, text) => { if (text.StartsWith("OpenURL: ")) urls.Add(text.Substring(9)); else before(type, text); };
		return urls;
	}

	// ---- building blocks

	static GameObject Button(string name, Transform parent, float x, float y, float z, params Type[] scripts)
	{
		GameObject g = Framework.Text(name, parent).gameObject;
		g.layer = PointerLayer;
		g.transform.localPosition = new Vector3(x, y, z);
		g.AddComponent<BoxCollider>().size = new Vector3(30f, 1f, 8f);
		foreach (Type script in scripts)
			g.AddComponent(script);
		return g;
	}

	static GameObject MenuButton(string name, Transform parent, float x, float z)
	{
		return Button(name, parent, x, Up, z, typeof(MainMenuEx2dButtons));
	}

	static Transform Page(string name, Transform parent, params Type[] scripts)
	{
		GameObject g = Framework.Child(name, parent);
		g.transform.localPosition = new Vector3(4000f, 0f, 0f);
		foreach (Type script in scripts)
			g.AddComponent(script);
		return g.transform;
	}

	static T Add<T>(Transform parent, string name) where T : Component
	{
		return Framework.Child(name, parent).AddComponent<T>();
	}

	static void Clipping(GameObject g)
	{
		g.AddComponent<exClipping>();
		g.AddComponent<SpriteClippingTranslator>();
	}

	// A scrolling list: its back's collider, the list it moves and the script that builds it.
	static Transform ScrollPage<T>(string name, Transform parent, string list) where T : Component
	{
		Transform page = Page(name, parent);
		page.gameObject.AddComponent<BoxCollider>();
		page.gameObject.AddComponent<ScrollingCSharp>().target = Framework.Child(list, page).transform;
		page.gameObject.AddComponent<T>();
		return page;
	}

	static GameObject Prefab(string path)
	{
		GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		root.SetActive(false);
		return root;
	}

	static void Planes(Transform parent, params string[] names)
	{
		foreach (string name in names)
			Framework.Sprite(name, parent);
	}

	// ---- the MainMenuEx2d prefab

	static void MainMenu()
	{
		GameObject frame = new GameObject("FrameWork");
		frame.transform.position = new Vector3(0f, 0f, -276f);
		GameObject menu = Framework.Child("MainMenuEx2d", frame.transform);
		menu.AddComponent<exSpriteBorder>();
		menu.AddComponent<SpriteBorderTranslator>();
		Clipping(menu);
		menu.AddComponent<MainMenuEx2d>().versionFile = new TextAsset("1.4 - 02.03.2014 - 10:00");
		Transform m = menu.transform;

		SpriteTranslator back = Framework.Sprite("FadeMainMenuBak", m);
		back.gameObject.layer = PointerLayer;
		back.transform.localPosition = new Vector3(0f, 10f, 0f);
		back.gameObject.AddComponent<BoxCollider>().size = new Vector3(800f, 1f, 600f);

		Transform top = Framework.Child("TopLevelMenu", m).transform;
		Clipping(Framework.Child("TopMenuClipping", top));
		Framework.Sprite("B", Framework.Child("MenuLogo", top).transform);
		string[] topButtons = { "Load", "Save", "ExitGame", "QuitToMainMenu", "RateButton", "AchievementsTopLevMenuButton", "News" };
		for (int i = 0; i < topButtons.Length; i++)
			MenuButton(topButtons[i], top, -150f, 80f - 20f * i);
		MenuButton("close", top, 150f, 150f);
		MainMenuEx2dButtons link = MenuButton("StudioLink", top, 150f, 100f).GetComponent<MainMenuEx2dButtons>();
		link.openURL = true;
		link.urlToOpen = "http://www.game-studio.example/";
		foreach (string text in new[] { "More Games", "Credits", "PlayTime" })
			Framework.Text(text, top);

		Transform confirm = Framework.Child("ConfirmationBox", m).transform;
		confirm.localPosition = new Vector3(1000f, 0f, 0f);
		Framework.Text("AreYouSure", confirm);
		MenuButton("Option1", confirm, -60f, 0f);
		MenuButton("Option2", confirm, 60f, 0f);

		// ShowBackButton puts the back button at y -88; its collider reaches up to the buttons' height.
		GameObject backButton = Framework.Child("BackButton", m);
		backButton.layer = PointerLayer;
		backButton.transform.localPosition = new Vector3(4000f, 0f, 0f);
		BoxCollider backCollider = backButton.AddComponent<BoxCollider>();
		backCollider.size = new Vector3(30f, 1f, 8f);
		backCollider.center = new Vector3(200f, 108f, -100f);
		backButton.AddComponent<MainMenuEx2dButtons>();
		Framework.Sprite("MM_BotBlocker", backButton.transform);

		Settings(m);
		ScrollPage<MenuLoadSaveBox>("LoadSaveBox", m, "LoadSaveScroll");
		Framework.Text("NumberofAchievements", ScrollPage<AchievementsBox>("AchievementsBox", m, "AchieveScroll"));
		Dropbox(m);
		MenuPrefabs();
		frame.transform.position = InView(0f, 0f, -276f);
	}

	static void Settings(Transform m)
	{
		Transform box = Framework.Child("SettingsBox", m).transform;
		Transform settings = Page("SettingsTopLevel", box);
		Transform video = Page("VideoBox", box);
		Transform controls = Page("ControlsBox", box);
		string[] pages = { "VideoSettings", "ControlSettings" };
		Transform[] opened = { video, controls };
		for (int i = 0; i < pages.Length; i++)
		{
			MainMenuEx2dButtons b = MenuButton(pages[i], settings, -100f, 60f - 20f * i).GetComponent<MainMenuEx2dButtons>();
			b.openLayerButton = true;
			b.layerToOpen = opened[i];
			b.activateJoyPadButtons = true;
			b.joyButtonsToActivate = i == 0 ? "FullScreen,Windowed854" : "KeyList";
		}
		foreach (string slider in new[] { "Volume", "MusicVolume", "EffectsVolume" })
			Framework.Child("VolSLiderBlock", Framework.Child(slider, settings).transform);
		Framework.Child("walkSLiderBlock", settings);

		Button("FullScreen", video, 0f, Up, 40f, typeof(ScreenSizeSelect));
		Button("Windowed854", video, 0f, Up, 20f, typeof(ScreenSizeSelect));

		// The key rows stand on the list's y axis: the list is turned so that its y is the screen's up.
		GameObject row = Prefab("InputRow");
		row.layer = PointerLayer;
		row.AddComponent<exSpriteFont>();
		row.AddComponent<SpriteFontTranslator>();
		row.AddComponent<BoxCollider>().size = new Vector3(60f, 10f, 1f);
		row.AddComponent<ChangeInputScript>();
		Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/InputRow", row);
		ListInputButtons list = Add<ListInputButtons>(controls, "KeyList");
		list.prefab = row;
		list.transform.localPosition = new Vector3(0f, Up, -40f);
		list.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
		Framework.Child("selectedPoint", controls);
	}

	static void Dropbox(Transform m)
	{
		Transform sync = Page("DropBoxSync", m, typeof(Boxit.BoxitClient), typeof(DropBoxSyncing));
		string[] names = { "DBLoginButton", "DBUploadButton", "DBDownloadButton", "DBLogoutButton", "DBLoginStatus", "DBLoginStatus2" };
		for (int i = 0; i < names.Length; i++)
			Button(names[i], sync, -100f, Up, 60f - 20f * i, i < 4 ? new[] { typeof(DropBoxButton) } : new Type[0]);
		Button("LogInOut", sync, 100f, Up, 60f, typeof(SocialButton)).GetComponent<SpriteFontTranslator>().text = "Log In";
		Button("DBConfirmYesUp", Page("DropBoxConfirmUpload", m), 0f, Up, 0f, typeof(DropBoxButton));
		Button("DBConfirmYes", Page("DropBoxConfirm", m), 0f, Up, 0f, typeof(DropBoxButton));
	}

	// The menu's prefabs under Resources/PreFabs/AllScenes/Menu and the achievements list's row.
	static void MenuPrefabs()
	{
		GameObject confirm = Prefab("ConfirmationBoxGeneric");
		Framework.Text("DescTxt", confirm.transform);
		Framework.Text("AreYouSure", confirm.transform);
		MenuButton("Option1", confirm.transform, -60f, -40f);
		MenuButton("Option2", confirm.transform, 60f, -40f);
		Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/ConfirmationBoxGeneric", confirm);

		GameObject item = Prefab("SaveItem");
		Framework.Text("SaveText", item.transform);
		Framework.Text("DateText", item.transform);
		Planes(item.transform, "SaveItemBak", "saveDelButBak", "DelButBak");
		string[] rowButtons = { "saveLoadButton", "saveSaveButton", "saveDelButton" };
		for (int i = 0; i < rowButtons.Length; i++)
		{
			GameObject b = Button(rowButtons[i], item.transform, 60f + 40f * i, Up, 0f, typeof(MenuSaveLoadButton));
			b.GetComponent<SpriteFontTranslator>().enabled = i == 2;
			b.collider.enabled = i == 2;
		}
		Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/SaveItem", item);

		GameObject newSave = Prefab("NewSaveBox");
		GameObject field = Button("InputFieldText", newSave.transform, -60f, 10f, 0f);
		field.AddComponent<MeshRenderer>();
		field.AddComponent<MenuInputField>();
		Framework.Text("TextPlaceInd", newSave.transform);
		Button("saveSaveButton", newSave.transform, 80f, 10f, 0f, typeof(MenuSaveLoadButton)).GetComponent<MenuSaveLoadButton>().buttonType = MenuSaveLoadButton.type.SaveFromInputField;
		Planes(newSave.transform, "SaveItemBak", "SaveItemBak2");
		Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/NewSaveBox", newSave);

		GameObject tabs = Prefab("LoadTabs");
		Button("Tab1", tabs.transform, -40f, 10f, 0f, typeof(LoadTabButton));
		Button("Tab2", tabs.transform, 40f, 10f, 0f, typeof(LoadTabButton));
		Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/LoadTabs", tabs);

		// A scroll bar stands turned (90 about x): its y is the screen's up and its z the depth.
		foreach (string bar in new[] { "MenuScrollBar", "AchScrollBar" })
		{
			GameObject scrollBar = Prefab(bar);
			GameObject block = Framework.Child("ScrollBlock", scrollBar.transform);
			block.AddComponent<BoxCollider>();
			block.AddComponent<ScrollingCSharpScrollBar>();
			foreach (string b in new[] { "ScrollUpBut", "ScrollDownBut" })
			{
				GameObject g = Button(b, scrollBar.transform, 0f, b == "ScrollUpBut" ? 60f : -60f, -15f, typeof(ScrollingCSharpScrollUpDownButton));
				g.GetComponent<BoxCollider>().size = new Vector3(30f, 8f, 1f);
				g.GetComponent<ScrollingCSharpScrollUpDownButton>().scrollUp = b == "ScrollUpBut";
			}
			scrollBar.transform.eulerAngles = new Vector3(90f, 0f, 0f);
			Runtime.RegisterPrefab("PreFabs/AllScenes/Menu/" + bar, scrollBar);
		}

		// The row is turned on its side by the list (90 about x), so its depth y comes from its own z.
		GameObject achievement = Prefab("achievement");
		Framework.Text("AchievementDesc", achievement.transform).gameObject.AddComponent<Ex2dWrapText>();
		Framework.Text("AchievementTitle", achievement.transform);
		Framework.Sprite("icon", achievement.transform, "star", "medal");
		Planes(achievement.transform, "CheckMark", "achievementFade");
		GameObject share = Framework.Sprite("TWMFBShare", achievement.transform).gameObject;
		share.layer = PointerLayer;
		share.transform.localPosition = new Vector3(100f, 0f, -15f);
		share.AddComponent<BoxCollider>().size = new Vector3(20f, 10f, 1f);
		Framework.Sprite("AchSocBak", share.transform);
		share.AddComponent<SocialAchievePopUpButton>();
		Runtime.RegisterPrefab("PreFabs/achievement", achievement);

		GameObject popUp = Prefab("PopUp");
		Framework.Sprite("PopUpPic", popUp.transform).gameObject.AddComponent<MeshRenderer>();
		Button("PopUpButton", popUp.transform, -40f, 0f, -30f, typeof(PopUpButton));
		Button("PopUpButton_Dismiss", popUp.transform, 40f, 0f, -30f, typeof(PopUpButton));
		popUp.AddComponent<PopUpOverlay>();
		Runtime.RegisterPrefab("PreFabs/AllScenes/PopUp", popUp);
	}

	// ---- the title level

	static void TitleBoxes()
	{
		GameObject.Find("Control Center").AddComponent<State_Bik_MainMenu_Default>();
		new GameObject("Bik_MainMenuFunctions").AddComponent<Bik_MainMenuFunctions>();
		// The title's boxes stand under the pointer camera's view; each box is moved on and off it locally.
		Transform view = new GameObject("TitleMenuBoxes").transform;
		Transform main = Framework.Child("MainBox", view).transform;
		Transform full = Framework.Child("FullGameBox", main).transform;
		string[] names = { "NewGame", "LoadGame", "Settings", "Extras", "QuitGame", "RateButton" };
		for (int i = 0; i < names.Length; i++)
			Button(names[i], full, 0f, 0f, 60f - 20f * i, typeof(menuClicks));
		Framework.Child("DemoBox", main);
		Transform extras = Framework.Child("ExtrasBoxMM", view).transform;
		extras.localPosition = new Vector3(4000f, 0f, 0f);
		names = new[] { "Jukebox", "News", "Website", "AchievementsMenuBut", "DropBoxMenuBut", "CredsMenuBut", "BackMM" };
		for (int i = 0; i < names.Length; i++)
			Button(names[i], extras, 0f, 0f, 60f - 20f * i, typeof(menuClicks));
		view.position = InView(0f, 0f, 0f);
		Framework.Text("MMVERNUM", null).gameObject.AddComponent<AlignObjectBase>();
	}

	// ---- the made-up level

	static void Observatory()
	{
		GameObject.Find("Control Center").AddComponent<State_Observatory_Default>();
		GameObject.Find("Bik").AddComponent<CharacterController>();
		GameObject nest = new GameObject("ShirShirNest");
		nest.transform.position = new Vector3(0f, -500f, 300f);
		nest.AddComponent<BoxCollider>().size = new Vector3(20f, 20f, 20f);
		SequenceTrigger trigger = nest.AddComponent<SequenceTrigger>();
		trigger.SequenceName = "EatenByShirShir";
		trigger.characterNameToTrigger = "Bik";
		Jukebox();
	}

	// The jukebox is a zoomed view parked off screen; a button on the screen sends it StartJukeBox.
	static void Jukebox()
	{
		GameObject box = new GameObject("JukeBox");
		box.layer = PointerLayer;
		box.transform.position = new Vector3(2000f, 30f, 2000f);
		ZoomedInteractionToggle zoom = box.AddComponent<ZoomedInteractionToggle>();
		zoom.verticalAlign = ZoomedInteractionToggle.VertAlignment.Center;
		zoom.horizontalAlign = ZoomedInteractionToggle.HorzAlignment.Center;
		box.AddComponent<BoxCollider>();
		Clipping(Framework.Child("JukeClipping", box.transform));
		ScrollingCSharp scroll = box.AddComponent<ScrollingCSharp>();
		scroll.target = Framework.Child("ScrollArea", box.transform).transform;
		JukeBox jukeBox = box.AddComponent<JukeBox>();
		string[] controls = { "MainPlay", "MainStop", "MainRW", "MainFF" };
		JukeBoxButton[] buttons = new JukeBoxButton[4];
		for (int i = 0; i < 4; i++)
			buttons[i] = Button(controls[i], box.transform, -100f + 40f * i, 10f, 60f, typeof(JukeBoxButton)).GetComponent<JukeBoxButton>();
		jukeBox.mainPlayBut = buttons[0];
		jukeBox.mainStopBut = buttons[1];
		jukeBox.rwButton = buttons[2];
		jukeBox.ffButton = buttons[3];
		jukeBox.mainFileInf = Framework.Text("NowPlaying", box.transform);

		GameObject item = Prefab("MusicItem");
		Framework.Text("MusicItemText", item.transform);
		Framework.Text("MusicByText", item.transform);
		Planes(item.transform, "StopButtonBak", "PlayButtonBak", "SaveItemBak");
		Button("PlayButton", item.transform, 60f, 10f, 0f, typeof(JukeBoxButton));
		Button("StopButton", item.transform, 100f, 10f, 0f, typeof(JukeBoxButton));
		Runtime.RegisterPrefab("PreFabs/MusicItem", item);
		GameObject unlock = Prefab("UnlockMusicItem");
		Framework.Text("MusicItemText", unlock.transform);
		Planes(unlock.transform, "SaveItemBak");
		Runtime.RegisterPrefab("PreFabs/UnlockMusicItem", unlock);

		Vector3 at = InView(150f, 30f, -150f);
		GameObject open = Button("JukeboxButton", null, at.x, at.y, at.z);
		TextButtonBase opener = open.AddComponent<TextButtonBase>();
		opener.runSequence = false;
		opener.sendmessage = true;
		opener.messageObject = box;
		opener.message = "StartJukeBox";
	}
}
