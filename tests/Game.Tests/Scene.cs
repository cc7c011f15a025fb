using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using System.Collections.Generic;
using Boxit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scene's part for the tests: a fresh engine stand-in with its own save folder, and the named
// objects and components that the level and its prefabs would hold.
static class Scene
{
	/// <summary>Resets the engine with the project's settings and the tests' made-up levels (Campsite, TestCell), and points
	/// its persistent data at a new empty folder, which it returns.</summary>
	public static string Fresh()
	{
		Runtime.Reset();
		Program.ProjectSettings();
		Runtime.Levels.AddRange(new[] { "Campsite", "TestCell" });
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Runtime.PersistentDataPath = dir;
		return dir;
	}

	public static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>Sets a static field of a game class, for the singletons and flags that outlive a scene.</summary>
	public static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}
}

// The framework's persistent objects and the pieces of its prefabs that the save, achievement, sync and
// dialogue tests need, plus the data folder: the game's shipped Assets with the tests' made-up level files
// (tests/Game.Tests/Data, laid out as Unity's Assets) added.
static class Framework
{
	static string dataPath;

	public static string DataPath
	{
		get
		{
			if (dataPath != null) return dataPath;
			DirectoryInfo root = new DirectoryInfo(AppContext.BaseDirectory);
			while (root != null && !File.Exists(Path.Combine(root.FullName, "Game.sln"))) root = root.Parent;
			if (root == null) throw new DirectoryNotFoundException("Game.sln not found above " + AppContext.BaseDirectory);
			string merged = Path.Combine(Path.GetTempPath(), "game-tests", "Assets-" + Guid.NewGuid().ToString("N"));
			foreach (string from in new[] { Path.Combine(root.FullName, "Assets"), Path.Combine(root.FullName, "tests", "Game.Tests", "Data") })
				foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
				{
					string to = Path.Combine(merged, Path.GetRelativePath(from, file));
					Directory.CreateDirectory(Path.GetDirectoryName(to));
					File.Copy(file, to, true);
				}
			return dataPath = merged;
		}
	}

	/// <summary>A fresh engine reading its data from the test data folder, saving into a new folder or, to play a
	/// restart of the game, into the given one; call Done in finally.</summary>
	public static string Fresh(string keepSave = null)
	{
		string save = Scene.Fresh();
		if (keepSave != null)
		{
			Directory.Delete(save);
			Runtime.PersistentDataPath = save = keepSave;
		}
		Runtime.DataPath = DataPath;
		Scene.SetStatic(typeof(SaveSystemV1), "EasySaveObjcreated", false);
		Scene.SetStatic(typeof(SaveSystemV1), "instance", null);
		foreach (string e in new[] { "SaveEarly", "SaveLate", "SaveRealLate", "LoadEarly", "LoadLate", "LoadRealLate", "doneLoadingObjects" })
			Scene.SetStatic(typeof(SaveSystemV1), e, null);
		Scene.SetStatic(typeof(GlobalVariablesHolder), "loadedGlVH", false);
		Scene.SetStatic(typeof(GlobalVariablesHolder), "instance", null);
		Scene.SetStatic(typeof(GenericSaveController), "instance", null);
		Scene.SetStatic(typeof(Inventory), "instance", null);
		Scene.SetStatic(typeof(SoundEffects), "Instance", null);
		Scene.SetStatic(typeof(BackgroundMusic), "instance", null);
		Scene.SetStatic(typeof(BackgroundMusic), "glbPlaying", false);
		Scene.SetStatic(typeof(BackgroundMusic), "glbLocalVolume", 0f);
		Scene.SetStatic(typeof(BackgroundMusic), "glbBgmPlayTime", 0);
		Scene.SetStatic(typeof(BackgroundMusic), "backgroundMusicVolume", 1f);
		Scene.SetStatic(typeof(Achievements), "loadedAchievements", false);
		Scene.SetStatic(typeof(Achievements), "instance", null);
		Scene.SetStatic(typeof(Achievements), "AchievementMade", null);
		Scene.SetStatic(typeof(Achievements), "AchievementsChanged", null);
		// The deaths', the sound volume's and the lift controls' listeners of an earlier run, the input manager's
		// once-a-run default bindings, its joystick mode and the platform it detected.
		Scene.SetStatic(typeof(PlayerDeath), "PlayerHasDied", null);
		Scene.SetStatic(typeof(ActionModeManager), "PlayerDead", null);
		Scene.SetStatic(typeof(SoundEffects), "SetEffectsVolume", null);
		Scene.SetStatic(typeof(directionalMasterControl), "NewControlTarget", null);
		Scene.SetStatic(typeof(InputManagerRenvevik), "alreadyRun", false);
		InputManagerRenvevik.joystickMode = false;
		Scene.SetStatic(typeof(GlobalVariablesHolder), "_currentPlatform", GlobalVariablesHolder.Platform.Default);
		foreach (Inventory.CharacterInventory c in Inventory.GetInventoriesList)
			c.SetNewInventory(new List<string>());
		LoadAdventureFramework.adventureFrameWorkLoaded = false;
		AO.cursor = null;
		AO.player = null;
		return save;
	}

	public static void Done()
	{
		Runtime.LogHandler = null;
		Runtime.DataPath = null;
		BoxitClient.RemoteFolder = null;
	}

	/// <summary>Collects the errors and exceptions logged from now on.</summary>
	public static List<string> Errors()
	{
		List<string> errors = new List<string>();
		Runtime.LogHandler = (type, text) => { if (type == LogType.Exception || type == LogType.Error) errors.Add(text); };
		return errors;
	}

	/// <summary>What the boot scene leaves alive for the whole game: the save system and the global variables.</summary>
	public static void Boot()
	{
		GameObject save = new GameObject("SaveSystem");
		save.AddComponent<SaveSystemV1>();
		save.AddComponent<GenericSaveController>();
		new GameObject("Global Variable Holder").AddComponent<GlobalVariablesHolder>();
	}

	/// <summary>What a level holds before its own objects: the loading screen only its loading bar (false: nothing
	/// more), any other level the boot scene's objects on the game's first load and the autosave notice.</summary>
	public static bool LevelStart(string level)
	{
		if (level == "LoadingScreen")
		{
			Text("Loading", null);
			return false;
		}
		if (SaveSystemV1.Instance == null)
			Boot();
		AutoSaved();
		return true;
	}

	/// <summary>The autosave notice that every level but the loading screen holds.</summary>
	public static void AutoSaved()
	{
		Text("AutoSaved", null).enabled = false;
	}

	/// <summary>The framework's achievements (the shipped list) with their pop-up.</summary>
	public static void Achievements()
	{
		GameObject popUp = new GameObject("AchievementPopUp");
		popUp.AddComponent<AudioSource>();
		popUp.AddComponent<Animation>();
		Text("PopUpDesc", popUp.transform).gameObject.AddComponent<Ex2dWrapText>().width = 40 * 8;
		Text("PopUpTitle", popUp.transform);
		Sprite("PopUpicon", popUp.transform, "star", "medal");
		popUp.AddComponent<AchievementPopUp>();
		new GameObject("Achievements").AddComponent<Achievements>();
	}

	/// <summary>The adventure framework of a level as LoadAdventureFramework and the level's prefabs build it:
	/// control center, player, pointer camera with its click catcher, the black fade and the menu bar
	/// ("Menus", which re-themes the interface), cursor, hover text, fast-forward button, dialogue box,
	/// inventory, AO with the shared sounds and the objects it looks up, and the sequence controller with the level's sequence
	/// classes. The cursor's pointers and the interface's borders come in both themes, Bik's and Ammut's.</summary>
	public static void Level(string player, params Type[] sequences)
	{
		GameObject center = new GameObject("Control Center");
		center.AddComponent<GameManager>();
		center.AddComponent<SceneStatesController>();
		center.AddComponent<InteractionDialogue>().defaultcharacterspeaking = player;
		new GameObject(player).tag = "Player";

		// The cameras look down -y at the x/z plane, a world unit a pixel: the main camera and its 2d camera, which routes
		// the clicks, over the level, the pointer camera over the interface, far off; the wait clicker covers its view.
		GameObject main = LookingDown(new GameObject("Main Camera"), new Vector3(0f, 400f, 0f));
		main.tag = "MainCamera";
		LookingDown(Child("Camera2d", Child("Main Camera FrameWork", main.transform).transform), main.transform.position).AddComponent<testTouch>();
		GameObject pointer = LookingDown(new GameObject("Pointer"), new Vector3(5000f, 58.44247f, -5000f));
		pointer.AddComponent<JoystickPadSelect>();
		GameObject cancel = Child("CancelWaiting", pointer.transform);
		cancel.transform.localPosition = Vector3.zero;
		cancel.transform.localRotation = Quaternion.identity;
		cancel.layer = 13;
		BoxCollider catcher = cancel.AddComponent<BoxCollider>();
		catcher.center = new Vector3(0f, 0f, 10f);
		catcher.size = new Vector3(4000f, 4000f, 1f);
		cancel.AddComponent<CancelWait>();
		// LoadAdventureFramework puts the black fade at the pointer camera.
		SpriteTranslator fade = Sprite("FadeOutToBlack", pointer.transform);
		fade.transform.localPosition = Vector3.zero;
		fade.transform.localRotation = Quaternion.identity;
		GameObject menus = Child("Menus", pointer.transform);
		menus.transform.localPosition = Vector3.zero;
		menus.transform.localRotation = Quaternion.identity;
		menus.AddComponent<changeInterfaceColors>();
		PopUpMenu();

		Sprite("PointerArrow", null, "arrow_Bik", "arrow_Ammut");
		Sprite("NoInteraction", null);
		Sprite("MouseWaitIcon", null);
		List<string> pointers = new List<string>();
		foreach (string theme in new[] { "_Bik", "_Ammut" })
			foreach (string p in new[] { "mousePointer", "mouseWait", "mouseWalking", "mouseTalk", "mouseHande", "mouseLook", "mouseHide", "mouseDoor", "combineInv" })
				pointers.Add(p + theme);
		SpriteTranslator cursor = Sprite("MouseCursor", null, pointers.ToArray());
		// The prefab holds its atlases before the cursor wakes.
		cursor.gameObject.SetActive(false);
		CustomCursor custom = cursor.gameObject.AddComponent<CustomCursor>();
		custom.mouseCursorAtlas = cursor.spriteAtlas;
		cursor.gameObject.SetActive(true);

		Border("InteractWithTextBorder", null);
		SpriteFontTranslator hover = Text("InteractWithText", null);
		hover.gameObject.AddComponent<Ex2dWrapText>();
		hover.gameObject.AddComponent<AlignObjectBase>();
		SpriteTranslator doorArrow = Sprite("DoorArrowAni", hover.transform, "doorArrow");
		exSpriteAnimClip arrowClip = new exSpriteAnimClip { name = "DoorArrow", wrapMode = WrapMode.Loop };
		arrowClip.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = doorArrow.spriteAtlas });
		doorArrow.gameObject.AddComponent<exSpriteAnimation>().AddAnimation(arrowClip);
		doorArrow.gameObject.AddComponent<SpriteAnimationTranslator>();
		center.AddComponent<InteractorController>();
		Text("FastForward", null).gameObject.AddComponent<BoxCollider>();
		GameObject.Find("FastForward").AddComponent<FastForward>();

		DialogueBox();
		InventoryPrefab();

		foreach (string name in new[] { "MouseTarget", "Front Camera", "FadingText" })
			new GameObject(name);
		SpriteFontTranslator narration = Text("NarrationTextBox", null);
		narration.gameObject.AddComponent<Ex2dWrapText>();
		narration.enabled = false;
		Border("NarrationSpriteBorder", null);
		Sprite("NarrationFade", null);
		new GameObject("AO").AddComponent<GlobalSounds>().gameObject.AddComponent<AO>();

		GameObject sequenceClasses = Child("Sequences", center.transform);
		foreach (Type sequence in sequences)
			sequenceClasses.AddComponent(sequence);
		center.AddComponent<SequenceController>();
	}

	static GameObject LookingDown(GameObject g, Vector3 position)
	{
		g.transform.position = position;
		g.transform.eulerAngles = new Vector3(90f, 0f, 0f);
		Camera camera = g.AddComponent<Camera>();
		camera.orthographic = true;
		camera.orthographicSize = Screen.height / 2f;
		return g;
	}

	/// <summary>An interface sprite's names in both themes, each with its hover sprite: "Bik_talk", "Bik_talk2", "Ammut_talk", ...</summary>
	public static string[] Themed(string sprite)
	{
		return new[] { "Bik_" + sprite, "Bik_" + sprite + "2", "Ammut_" + sprite, "Ammut_" + sprite + "2" };
	}

	// The verb pop-up faces the pointer camera that it is parented to; its buttons are on the pointer layer (13).
	static void PopUpMenu()
	{
		GameObject menu = new GameObject("PopUpInteractionMenu");
		menu.transform.eulerAngles = new Vector3(90f, 0f, 0f);
		menu.AddComponent<BoxCollider>();
		menu.AddComponent<TogglePopUpInteractionMenu>();
		string[] buttons = { "mouseTalk", "mouseLook", "mouseHand", "InventoryPopOut", "CurrentInventoryPic" };
		string[] sprites = { "talk", "eye", "hand", "inventory", "blank" };
		for (int i = 0; i < buttons.Length; i++)
		{
			SpriteTranslator button = Sprite(buttons[i], menu.transform, Themed(sprites[i]));
			button.transform.localPosition = new Vector3(-80f + 40f * i, 0f, -1f);
			button.gameObject.layer = 13;
			button.gameObject.AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 1f);
			button.gameObject.AddComponent<InteractionPopupButton>();
		}
		Sprite("InventoryPopOutBlank", menu.transform, Themed("blank"));
		Border("BackgroundPopup", menu.transform);
		Text("ItemTextUse", menu.transform).gameObject.AddComponent<Ex2dWrapText>();
		Text("descText", menu.transform);
		Runtime.RegisterPrefab("PreFabs/PopUpInteractionMenu", menu);
	}

	static void DialogueBox()
	{
		GameObject box = new GameObject("DialogueBox");
		box.AddComponent<AudioSource>();
		Transform area = Child("InteractiveDialogueArea", box.transform).transform;
		SpriteFontTranslator speaking = Text("SpeakingText", area);
		speaking.gameObject.AddComponent<Ex2dWrapText>();
		Border("Box", speaking.transform);
		Border("QuestionsBak", Child("Questions", area).transform).gameObject.AddComponent<QuestionBakResize>();
		Sprite("BigHeadBox", box.transform, "bikBig", "tatenenBig");
		Border("BigHeadBoxBak", box.transform);
		Border("Box", Text("CharacterName", area).transform);

		GameObject question = new GameObject("Question");
		question.AddComponent<exSpriteFont>();
		question.AddComponent<SpriteFontTranslator>();
		question.AddComponent<BoxCollider>();
		question.AddComponent<DialogueQuestionText>();
		Runtime.RegisterPrefab("PreFabs/Question", question);
		box.AddComponent<DialogueDisplay>().questionPrefab = question;
		box.AddComponent<DialogueXmlReader>();
	}

	// The inventory prefab, which LoadAdventureFramework puts far off: its camera over the pages, the icon pool and the
	// icon prefab (on the inventory layer, 21), the border, and the menu's description, use-with line and button,
	// current item with its picture, and page buttons.
	static void InventoryPrefab()
	{
		GameObject items = new GameObject("InventoryItems");
		items.transform.position = new Vector3(5000f, 5000f, 5000f);
		Transform buttons = Child("InventoryMenuButtons", items.transform).transform;
		Text("Description", buttons).gameObject.AddComponent<Ex2dWrapText>();
		Text("UseWithTextInventory", buttons).gameObject.AddComponent<Ex2dWrapText>();
		SpriteTranslator current = Sprite("InventoryCurrentInv", buttons, Themed("blank"));
		current.gameObject.AddComponent<CurrentInvItem>();
		Sprite("buttonCurrentInvPicInv", current.transform);
		Transform row = Child("InteractionButtonsInventory", buttons).transform;
		Sprite("InventoryUseWithButton", row, Themed("check"));
		foreach (string page in new[] { "pgUp", "pgDown", "pgUp2", "pgDown2" })
		{
			GameObject button = Text(page, row).gameObject;
			button.layer = 21;
			button.AddComponent<BoxCollider>();
			button.AddComponent<InvPagebutton>();
		}
		Child("Pages", items.transform);
		Border("InventorySpriteBorder", items.transform).gameObject.AddComponent<SpriteBorderTranslator>();

		GameObject camera = Child("Inventory", items.transform);
		camera.AddComponent<Camera>();
		camera.AddComponent<TouchInteractionWithLayerSelect>();
		Inventory inventory = camera.AddComponent<Inventory>();
		inventory.poolParent = Child("InventoryPool", items.transform).transform;
		GameObject icon = Sprite("invItem", null).gameObject;
		icon.layer = 21;
		icon.AddComponent<BoxCollider>();
		icon.AddComponent<IconInventory>();
		Sprite("choiceOutline", icon.transform);
		Sprite("selection", icon.transform);
		Runtime.RegisterPrefab("PreFabs/InventoryIcon", icon);
		inventory.invPrefab = icon;
	}

	/// <summary>The items' sprites that the inventory's icon prefab and its current-item picture show.</summary>
	public static void ItemSprites(params string[] items)
	{
		GameObject.Find("Inventory").GetComponent<Inventory>().invPrefab.GetComponent<exSprite>().atlas = Atlas(items);
		GameObject.Find("buttonCurrentInvPicInv").GetComponent<exSprite>().atlas = Atlas(items);
	}

	/// <summary>The framework's clipping planes: the four edge sprites with their colliders and their controller,
	/// which takes the main camera's CameraFollowGeneric as it wakes (so a level builds them after its camera
	/// follow).</summary>
	public static void ClippingPlanes()
	{
		GameObject planes = new GameObject("ClippingPlanes");
		foreach (string plane in new[] { "TopClipPlane", "BottomClipPlane", "RightClipPlane", "LeftClipPlane" })
			Sprite(plane, planes.transform).gameObject.AddComponent<BoxCollider>();
		planes.AddComponent<ClippingPlanesController>();
	}

	// An interface border, with the backs of both themes that changeInterfaceColors switches between.
	static exSpriteBorder Border(string name, Transform parent)
	{
		exSpriteBorder border = Child(name, parent).AddComponent<exSpriteBorder>();
		border.atlas = Atlas("textbak_Bik", "textbak_Ammut");
		return border;
	}

	/// <summary>An atlas of the named sprites.</summary>
	public static exAtlas Atlas(params string[] names)
	{
		return new exAtlas { elements = Array.ConvertAll(names, n => new exAtlas.Element { name = n }) };
	}

	public static GameObject Child(string name, Transform parent)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	public static SpriteFontTranslator Text(string name, Transform parent)
	{
		GameObject g = Child(name, parent);
		g.AddComponent<exSpriteFont>();
		return g.AddComponent<SpriteFontTranslator>();
	}

	public static SpriteTranslator Sprite(string name, Transform parent, params string[] atlasNames)
	{
		GameObject g = Child(name, parent);
		g.AddComponent<exSprite>().atlas = Atlas(atlasNames);
		return g.AddComponent<SpriteTranslator>();
	}
}
