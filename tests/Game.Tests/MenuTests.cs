/*
 * Drives the game's menus from end to end through the test engine. Each test loads the title or a
 * level, clicks named objects, presses keys or types, and steps frames. It then checks the scene,
 * the save files and the global variables. Because xUnit builds a new instance for each test, the
 * errors field sees only what that test logs, and each test ends by calling NoErrors. Dispose
 * resets the input bindings and calls Framework.Done, which clears the log handler, the data
 * folder and the remote folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using G = GlobalVariablesHolder;

/// <summary>
/// xUnit calls Dispose after each test, so whatever one test changes in the input bindings or in
/// Framework is undone before the next test builds its own instance.
/// </summary>
public class MenuTests : System.IDisposable
{
	/// <summary>
	/// Framework.Errors installs a log handler while the instance is constructed, and that handler
	/// appends each Error or Exception message here until Framework.Done removes it.
	/// </summary>
	readonly List<string> errors = Framework.Errors();

	public void Dispose()
	{
		// This undoes changes such as the Action key that one test rebinds to Space, so the next
		// test starts from the default joystick binding.
		cInput.ResetInputs();
		Framework.Done();
	}

	void NoErrors()
	{
		// The failure message joins the collected errors one per line, so a failing test shows
		// what was logged.
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}

	static GameObject ScrollRow(string list, int row, string child)
	{
		// Row is a 0-based child index into the named list. If the list, the row or the named
		// child is missing, the lookup throws.
		return GameObject.Find(list).transform.GetChild(row).Find(child).gameObject;
	}

	[Fact]
	public void TheTitleMenuIgnoresEmptyScreenOpensTheVideoPageAndNewGameLoadsTheFirstStoryLevel()
	{
		Menus.Load(Menus.Title);
		// A click on an empty point of the screen must leave the menu closed and the title level
		// loaded.
		Menus.ClickAt(new Vector3(1000f, 740f, 0f));
		Assert.False(MainMenuEx2d.Instance.menuOn);
		Assert.Equal(Menus.Title, Application.loadedLevelName);

		Menus.Click("FullGameBox/Settings");
		Menus.Click("VideoSettings");
		Menus.Click("FullScreen");
		Assert.True(Screen.fullScreen);
		Assert.Equal(1920, Screen.width);
		// The first Escape steps back only one layer, to the settings top level. The second Escape
		// leaves the settings, and after Runtime.Run(2) the menu is off.
		Menus.Press(KeyCode.Escape);
		Assert.Equal("SettingsTopLevel", MainMenuEx2d.Instance.currentActiveLayer.name);
		Menus.Press(KeyCode.Escape);
		Runtime.Run(2);
		Assert.False(MainMenuEx2d.Instance.menuOn);

		// hasMop is set before New Game so that the check below shows starting a game clears this
		// global flag.
		G.Instance.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, true);
		Menus.Click("NewGame");
		// The level loads over many steps, so RunUntil is given up to 200 to reach the first story
		// level.
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "Briberio", 200));
		Assert.False(G.Instance.GetGlobalBoolVar(G.GLBoolVarsEnums.hasMop));
		Assert.Equal(G.BriberioState.SETIntro, G.Instance.CurrentLateroursState);
		NoErrors();
	}

	[Fact]
	public void AKeyRowOpenedBeforeTwoSecondsShowsItsKeyAndTakesANewOne()
	{
		Menus.Load(Menus.Title);
		Menus.Click("FullGameBox/Settings");
		Menus.Click("ControlSettings");
		// A single step lets the control page fill in its rows before the label is read.
		Runtime.Step();
		Assert.Equal("Action - JoystickButton0", Menus.Text("KeyList/Action"));

		// Clicking the row makes it wait for input. The next key press becomes the binding, and
		// both cInput and the row label show the new binding.
		Menus.Click("KeyList/Action");
		Assert.Equal("Action - Press a button...", Menus.Text("KeyList/Action"));
		Menus.Press(KeyCode.Space);
		Assert.Equal("Space", cInput.GetText("Action"));
		Assert.Equal("Action - Space", Menus.Text("KeyList/Action"));
		NoErrors();
	}

	[Fact]
	public void ThePauseMenuSavesUnderATypedNameAndAsksBeforeReplacingIt()
	{
		// Menus.Load returns the save folder, and the ES2 paths below are built on that folder.
		string save = Menus.Load(Menus.Level);
		Menus.Press(KeyCode.Escape);
		Menus.Click("TopLevelMenu/Save");
		Menus.Click("InputFieldText");
		Menus.Type("deck");
		Menus.Click("NewSaveBox/saveSaveButton");
		// An ES2 path with ?tag= reads a single tagged value from the file. Finding the level name
		// there proves the file was written.
		Assert.Equal(Menus.Level, ES2.Load<string>(save + "/deck.sav?tag=CurrentLevel"));
		Assert.Equal("deck", Menus.Text("LoadSaveScroll/SaveItem(Clone)/SaveText"));

		// ufoState is changed before the second save so the replaced file can be told apart from
		// the first one.
		G.Instance.ufoState = "Landed";
		Menus.Click("InputFieldText");
		Menus.Type("deck");
		Menus.Click("NewSaveBox/saveSaveButton");
		// Saving under a name that already exists asks for confirmation instead of writing, and
		// the name appears on its own line.
		Assert.Equal("Replace savegame: \ndeck", Menus.Text("ConfirmationBoxGeneric/DescTxt"));
		Menus.Click("ConfirmationBoxGeneric/Option1");
		Assert.Equal("Landed", ES2.Load<string>(save + "/deck.sav?tag=Global Variable HolderufoState"));
		// Confirming overwrites deck.sav in place, so no numbered copy such as deck_1.sav appears.
		Assert.False(File.Exists(save + "/deck_1.sav"));
		Assert.Null(GameObject.Find("ConfirmationBoxGeneric"));
		NoErrors();
	}

	[Fact]
	public void TheSpriteMenusTextButtonsShowTheirLabelsAtTheFontsOwnSize()
	{
		Menus.Load(Menus.Level);
		GameObject menu = new GameObject("SpriteMainMenu");
		menu.AddComponent<SpriteMenuMainMenu>();
		Runtime.Step();
		SpriteFontTranslator label = menu.transform.Find("MainMenu").GetComponent<SpriteFontTranslator>();
		Assert.Equal("Main Menu", label.text);
		// A scale of (1, 1) means the label is drawn at the font's own size, without stretching.
		Assert.Equal(new Vector2(1f, 1f), label.scale);
		Assert.Equal(4, menu.transform.childCount);
		NoErrors();
	}

	[Fact]
	public void ThePauseMenuLoadsAChosenSaveAndQuitsToTheTitle()
	{
		Menus.Load(Menus.Level);
		// hasMop is true in the save and false afterwards, so seeing it true again after the load
		// proves the save's globals came back.
		G.Instance.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, true);
		SaveSystemV1.Instance.MenuSave("deck");
		G.Instance.SetGlobalBoolVar(G.GLBoolVarsEnums.hasMop, false);

		Menus.Press(KeyCode.Escape);
		Menus.Click("TopLevelMenu/Load");
		Menus.Click("SaveItem(Clone)/saveLoadButton");
		Assert.Equal("Load: \ndeck", Menus.Text("ConfirmationBoxGeneric/DescTxt"));
		Menus.Click("ConfirmationBoxGeneric/Option1");
		// The global is already restored once the load is confirmed, before the level passes
		// through the loading screen.
		Assert.True(G.Instance.GetGlobalBoolVar(G.GLBoolVarsEnums.hasMop));
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 5));
		// The level has to reload and saveLoaded has to drop back to false before the pause menu
		// is used again.
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == Menus.Level && !SaveSystemV1.Instance.saveLoaded, 300));

		Menus.Press(KeyCode.Escape);
		Menus.Click("QuitToMainMenu");
		// Quitting asks for confirmation in ConfirmationBox, which is a different box from
		// ConfirmationBoxGeneric used by saving and loading.
		Menus.Click("ConfirmationBox/Option1");
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == Menus.Title, 200));
		NoErrors();
	}

	[Fact]
	public void DyingOffersTheLastAutoSaveAndLoadsIt()
	{
		Menus.Load(Menus.Level);
		// This autosave named Nest is the one the death dialog later offers, with the prefix AS_.
		SaveSystemV1.Instance.AutoSaveNoYield("Nest");
		Runtime.Run(3);
		// Bik is put at the nest's position, and the test expects this to end in the confirmation
		// box within 50 of RunUntil.
		GameObject.Find("Bik").transform.position = GameObject.Find("ShirShirNest").transform.position;
		Assert.True(Runtime.RunUntil(() => GameObject.Find("ConfirmationBoxGeneric") != null, 50));
		Runtime.Step();
		Assert.Equal("Load Last Auto Save?", Menus.Text("ConfirmationBoxGeneric/AreYouSure"));
		Assert.Equal("AS_Nest", Menus.Text("ConfirmationBoxGeneric/DescTxt"));
		// While the box is up, the close button's collider is off, so the pause menu can't be shut
		// around the box.
		Assert.False(GameObject.Find("TopLevelMenu/close").collider.enabled);

		Menus.Click("ConfirmationBoxGeneric/Option1");
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 5));
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == Menus.Level, 100));
		// The save that was loaded is the autosave file in the save directory.
		Assert.Equal(SaveSystemV1.saveDirectory + "/AS_Nest.sav", SaveSystemV1.Instance.saveFile);
		NoErrors();
	}

	static string Playing()
	{
		AudioSource music = GameObject.Find("Background Music").audio;
		// A source that is stopped or paused gives null, which is what the jukebox test waits for
		// after the last track.
		return music.isPlaying ? music.clip.name : null;
	}

	[Fact]
	public void TheJukeboxPlaysSkipsAdvancesUpToTheLastUnlockedTrackAndStops()
	{
		Menus.Load(Menus.Level);
		Menus.Click("JukeboxButton");
		Assert.Equal("Fire on the Briberio", Menus.Text("MusicItem(Clone)/MusicItemText"));
		// The list has three rows here.
		Assert.Equal(3, GameObject.Find("ScrollArea").transform.childCount);

		Menus.Click(ScrollRow("ScrollArea", 0, "PlayButton"));
		Assert.True(Runtime.RunUntil(() => Playing() == "BriberioFire", 5));
		Assert.Equal("Fire on the Briberio", Menus.Text("NowPlaying"));
		// MainFF moves on to the next track. After a second MainFF, MainRW brings play back to the
		// first track.
		Menus.Click("MainFF");
		Assert.True(Runtime.RunUntil(() => Playing() == "MainThemeTest1", 40));
		Menus.Click("MainFF");
		Menus.Click("MainRW");
		Assert.True(Runtime.RunUntil(() => Playing() == "BriberioFire", 40));

		// Left alone, play goes from the first track on to the second and then stops rather than
		// wrapping. Sixty more runs confirm that nothing starts again, and NowPlaying keeps the
		// last title.
		Assert.True(Runtime.RunUntil(() => Playing() == "MainThemeTest1", 100));
		Assert.True(Runtime.RunUntil(() => Playing() == null, 60));
		Runtime.Run(60);
		Assert.Null(Playing());
		Assert.Equal("Bik Main theme", Menus.Text("NowPlaying"));

		Menus.Click(ScrollRow("ScrollArea", 0, "PlayButton"));
		Assert.True(Runtime.RunUntil(() => Playing() == "BriberioFire", 40));
		Menus.Click("MainStop");
		// After Stop, the volume ends at zero and the first row's label is back to opaque white,
		// (1, 1, 1, 1) as a Color.
		Runtime.Run(60);
		Assert.Equal(0f, GameObject.Find("Background Music").audio.volume);
		Assert.Equal((Color)new Color32(255, 255, 255, 255), GameObject.Find("MusicItem(Clone)/MusicItemText").GetComponent<SpriteFontTranslator>().color);
		NoErrors();
	}

	static PopUpOverlay News()
	{
		// This returns null once the pop-up object is gone, and the Escape check relies on that.
		return (PopUpOverlay)Object.FindObjectOfType(typeof(PopUpOverlay));
	}

	[Fact]
	public void TheNewsPopUpShowsTheTextFileAndEscapeDismissesIt()
	{
		string save = Menus.Load(Menus.Title);
		File.WriteAllText(save + "/news.txt", "title = Big news;\nbody = A new ship;\nbutton1Url = http://news.example/ship;\nbutton1Text = Read more");
		Menus.Click("Extras");
		// The callback uses reflection to point the new pop-up's private txtUrl field at the file
		// written above, so its text comes from that local file.
		Menus.Click("ExtrasBoxMM/News", 1, () =>
			typeof(PopUpOverlay).GetField("txtUrl", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(News(), "file://" + save + "/news.txt"));
		Runtime.Step();
		Assert.Equal("Read more", Menus.Text("PopUpButton"));
		Assert.Equal("http://news.example/ship", News().Button1Url);
		Assert.True(Bik_MainMenuFunctions.Instance.popUpActive);

		Menus.Press(KeyCode.Escape);
		Assert.Null(News());
		Assert.False(Bik_MainMenuFunctions.Instance.popUpActive);
		Menus.Click("BackMM");
		// Back returns the main box to its home position at the origin.
		Assert.Equal(Vector3.zero, GameObject.Find("MainBox").transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void TheWebsiteLinkIgnoresASecondPressAndTheShareLinkTweetsTheAchievement()
	{
		Menus.Load(Menus.Level);
		// Menus.Opened gathers, in order, each URL the game asks to open.
		List<string> opened = Menus.Opened();
		Achievements.Instance.SetAchievement(1, true);
		Menus.Press(KeyCode.Escape);
		Menus.Click("StudioLink");
		Menus.Click("StudioLink");
		// Two clicks give a single URL, so the second press is ignored.
		Assert.Equal(new[] { "http://www.game-studio.example/" }, opened);

		Menus.Click("AchievementsTopLevMenuButton");
		Menus.Click(ScrollRow("AchieveScroll", 1, "TWMFBShare"));
		// The tweet text is URL-encoded: a space becomes +, a colon becomes %3A and a newline
		// becomes %0A.
		Assert.Equal("http://twitter.com/intent/tweet?text=I+got+an+achievement+in+game.example%3A+%0AAchievement+1%3A+Achieved."
			+ "&url=http%3A%2F%2Fwww.game.example&related=&lang=en", opened[1]);
		// Row 0 offers no share, because its share button's collider is off.
		Assert.False(ScrollRow("AchieveScroll", 0, "TWMFBShare").collider.enabled);
		NoErrors();
	}

	[Fact]
	public void TheAchievementsListCountsShowsEachRowAndScrollsToItsEnds()
	{
		Menus.Load(Menus.Title);
		Achievements.Instance.SetAchievement(1, true);
		Menus.Click("Extras");
		Menus.Click("AchievementsMenuBut");
		// The count text is filled in over frames, so RunUntil waits up to 5 for it.
		Assert.True(Runtime.RunUntil(() => Menus.Text("NumberofAchievements") == "1 out of 12 achievements.", 5));
		Assert.Equal(12, GameObject.Find("AchieveScroll").transform.childCount);
		Assert.Equal("Achievement 1", ScrollRow("AchieveScroll", 1, "AchievementTitle").GetComponent<exSpriteFont>().text);
		Assert.Equal("Achieved.", ScrollRow("AchieveScroll", 1, "AchievementDesc").GetComponent<exSpriteFont>().text);
		Assert.Equal("Not achieved yet.", ScrollRow("AchieveScroll", 2, "AchievementDesc").GetComponent<exSpriteFont>().text);
		Assert.False(ScrollRow("AchieveScroll", 2, "CheckMark").GetComponent<exSprite>().enabled);

		Transform list = GameObject.Find("AchieveScroll").transform;
		// Scrolling down with a count of 100 must leave the list at its bottom end, with z at 520
		// and the bar's block at y -78. Scrolling back up the same amount returns the list to z
		// 58.
		Menus.Click("ScrollDownBut", 100);
		Assert.Equal(520f, list.localPosition.z);
		Assert.Equal(-78f, GameObject.Find("AchScrollBar/ScrollBlock").transform.localPosition.y);
		Menus.Click("ScrollUpBut", 100);
		Assert.Equal(58f, list.localPosition.z);
		NoErrors();
	}

	static string Status()
	{
		return Menus.Text("DBLoginStatus");
	}

	static bool Shown(string button)
	{
		// A button counts as shown only while its collider is enabled. Hidden buttons keep their
		// objects but are skipped by clicks.
		return GameObject.Find(button).collider.enabled;
	}

	[Fact]
	public void TheDropboxButtonsLogInUploadDownloadAndLogOut()
	{
		string save = Menus.Load(Menus.Title);
		Menus.Click("Extras");
		Menus.Click("DropBoxMenuBut");
		Menus.Click("LogInOut");
		// Logging in and each transfer finish over several runs, so Runtime.Run comes before each
		// status read.
		Runtime.Run(3);
		Assert.Equal("Logged in as " + Boxit.BoxitClient.LocalAccount, Status());

		File.WriteAllText(save + "/deck.sav", "deck");
		Menus.Click("DBUploadButton");
		Menus.Click("DBConfirmYesUp");
		Runtime.Run(3);
		Assert.Equal("Uploads Successful", Status());
		// Uploads land under the Bik Save Games folder inside the client's remote folder.
		Assert.Equal("deck", File.ReadAllText(Boxit.BoxitClient.RemoteFolder + "/Bik Save Games/deck.sav"));

		// The local copy is deleted first, so finding it again proves the download brought it
		// back.
		File.Delete(save + "/deck.sav");
		Menus.Click("DBDownloadButton");
		Menus.Click("DBConfirmYes");
		Runtime.Run(4);
		Assert.Equal("Downloads Successful", Status());
		Assert.Equal("deck", File.ReadAllText(save + "/deck.sav"));

		Menus.Click("DBLogoutButton");
		Assert.True(Shown("DBLoginButton"));
		Assert.False(Shown("DBUploadButton"));
		NoErrors();
	}

	[Fact]
	public void AnUploadOrDownloadWithNothingToSendOrAFailedLastFileGivesTheButtonsBack()
	{
		string save = Menus.Load(Menus.Title);
		Menus.Click("Extras");
		Menus.Click("DropBoxMenuBut");
		Menus.Click("LogInOut");
		Runtime.Run(3);

		Menus.Click("DBUploadButton");
		Menus.Click("DBConfirmYesUp");
		// With no save files, the upload reports success at once, even without a Run, and the
		// upload button comes back.
		Assert.Equal("Uploads Successful", Status());
		Assert.True(Shown("DBUploadButton"));

		// A subfolder is the only remote entry, so the download has no file to fetch.
		Directory.CreateDirectory(Boxit.BoxitClient.RemoteFolder + "/Bik Save Games/Old");
		Menus.Click("DBDownloadButton");
		Menus.Click("DBConfirmYes");
		Runtime.Run(2);
		Assert.Equal("Downloads Successful", Status());
		Assert.True(Shown("DBDownloadButton"));

		File.WriteAllText(save + "/deck.sav", "deck");
		Menus.Click("DBUploadButton");
		// The callback deletes deck.sav during the confirming click, so the upload fails, yet both
		// buttons come back.
		Menus.Click("DBConfirmYesUp", 1, () => File.Delete(save + "/deck.sav"));
		Runtime.Run(2);
		Assert.Equal("Uploads failure", Status());
		Assert.True(Shown("DBUploadButton"));
		Assert.True(Shown("DBDownloadButton"));
		NoErrors();
	}

	/// <summary>Lays the OnGUI menus out for a frame and clicks the nth button with the text where it lies on the screen.</summary>
	static void ClickGui(string text, int nth = 0)
	{
		// One step lets OnGUI lay out its buttons, so the texts and rects read here come from the
		// latest layout.
		Runtime.Step();
		// nth is a 0-based index among the buttons that share this text. If no such button exists,
		// the lookup throws.
		Rect rect = GUILayout.Buttons.FindAll(b => b.Key == text)[nth].Value;
		Menus.ClickAt(new Vector3(rect.center.x, rect.center.y, 0f));
	}

	[Fact]
	public void TheFileMenuSavesAsksBeforeReplacingDeletesAfterConfirmingAndLoadsAChosenSave()
	{
		string save = Menus.Load(Menus.Level);
		// deck.sav gives page 2 a second row to delete, and page 3 holds the -Save- button.
		SaveSystemV1.Instance.MenuSave("deck");
		menuSystemVer2 files = Scene.Add<menuSystemVer2>("FileMenu");
		files.page = 3;
		ClickGui("-Save-");
		Assert.True(File.Exists(save + "/New Save.sav"));
		G.Instance.ufoState = "Landed";
		ClickGui("-Save-");
		// The second save asks first, and confirming overwrites New Save.sav without making a New
		// Save_1.sav.
		ClickGui("Replace New Save.sav?");
		Assert.Equal("Landed", ES2.Load<string>(save + "/New Save.sav?tag=Global Variable HolderufoState"));
		Assert.False(File.Exists(save + "/New Save_1.sav"));

		files.page = 2;
		// Index 1 picks the second X button, which the prompt shows belongs to deck.sav. Cancel
		// must leave that file in place.
		ClickGui("- X -", 1);
		ClickGui("<-- Cancel");
		Assert.True(File.Exists(save + "/deck.sav"));
		ClickGui("- X -", 1);
		ClickGui("Delete deck.sav");
		Assert.False(File.Exists(save + "/deck.sav"));

		// ufoState is changed after saving, so only a real load can bring Landed back.
		G.Instance.ufoState = "Flying";
		ClickGui("New Save.sav");
		ClickGui("Yes, load New Save.sav");
		Assert.False(files.enabled);
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "LoadingScreen", 5));
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == Menus.Level && !SaveSystemV1.Instance.saveLoaded, 300));
		Assert.Equal("Landed", G.Instance.ufoState);
		NoErrors();
	}

	[Fact]
	public void BackOnTheHomeFileMenuHandsInputToTheFrontCameraAndOnTheSaveMenuBringsThePauseMenuBack()
	{
		Menus.Load(Menus.Level);
		Screen.SetResolution(1920, 1080, false);
		// The front camera's touch handler starts disabled, so Back on the home menu has to hand
		// input to it.
		testTouch front = Scene.Add<Camera>("FrontCam2").gameObject.AddComponent<testTouch>();
		front.enabled = false;
		menuSystemHome files = Scene.Add<menuSystemHome>("HomeFileMenu");
		ClickGui("<-- Back.");
		Assert.False(files.enabled);
		Assert.True(front.enabled);

		menuSystemVer2 saves = Scene.Add<menuSystemVer2>("FileMenu");
		saves.page = 3;
		// Back on the save menu shifts the pause menu by -4000 on x from where it stood.
		Vector3 shoved = MainMenuEx2d.Instance.transform.localPosition;
		ClickGui("<-- Back.");
		Assert.False(saves.enabled);
		Assert.Equal(shoved - new Vector3(4000f, 0f, 0f), MainMenuEx2d.Instance.transform.localPosition);
		NoErrors();
	}
}
