using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InteractionTests
{
	[Fact]
	public void HoveringNamesTheObjectAndAClickOpensThePopUpWithTheVerbsThatHaveNoRepliesGreyed()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Point(GameObject.Find("Crate"));
			Runtime.Step();
			Assert.Equal("Old Crate", TradingPost.Hover());

			TradingPost.Click();
			Runtime.Step();
			Transform popUp = TradingPost.PopUp();
			Assert.Equal("Old Crate", popUp.Find("ItemTextUse").GetComponent<exSpriteFont>().text);
			Assert.Equal(0f, Time.timeScale);
			Assert.Null(TradingPost.Hover());
			Assert.Equal(0.4f, popUp.Find("mouseTalk").GetComponent<SpriteTranslator>().Transparency);
			Assert.False(popUp.Find("mouseTalk").collider.enabled);
			Assert.True(popUp.Find("mouseLook").collider.enabled);
			Assert.True(popUp.Find("mouseHand").collider.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void ALookedAtReplyStaysOverBikForItsLengthAndAClickCutsTheNextOneShort()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Crate", "mouseLook");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") != null, 20));
			Assert.Equal("A sturdy crate, nailed shut and stamped twice.", TradingPost.Says("Bik").Replace("\n", " "));
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			float shown = Time.time;
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null, 400));
			Assert.InRange(Time.time - shown, 46 * menuSystemVer2.textTimer, 46 * menuSystemVer2.textTimer + 0.05f);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());

			TradingPost.Choose("Crate", "mouseLook");
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") != null, 20));
			Runtime.Run(5);
			shown = Time.time;
			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Says("Bik") == null, 5));
			Assert.True(Time.time - shown < 0.5f);
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mousePointer", 5));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TouchingTheCrateRunsItsSequenceWhichOpensItAndGivesTheRope()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Crate", "mouseHand");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "opencrate" && !SequenceController.Instance.sequenceRunning, 20));
			Assert.False(GameObject.Find("Crate").collider.enabled);
			Assert.Equal(new[] { "rope" }, Inventory.Instance.inventory);
			Assert.Equal(new[] { "INVrope" }, TradingPost.Icons());
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void LookingAtThePosterInTheNoticeboardsZoomedViewNarratesWithTimeFrozenUntilAClick()
	{
		List<string> errors = Framework.Errors();
		try
		{
			TradingPost.Load();
			TradingPost.Choose("Noticeboard", "mouseLook");
			Assert.True(Runtime.RunUntil(() => GameManager.Instance.narrationMode && !AO.waiting, 20));
			TradingPost.Click("buttonLook");
			Assert.True(Runtime.RunUntil(() => AO.cursor.GetMouseCursor() == "mouseLook", 10));

			TradingPost.Click("Poster");
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == "Wanted: a rusty wrench.", 20));
			Assert.Equal(0f, Time.timeScale);
			float frozen = Time.time;
			Runtime.Run(100);
			Assert.Equal(frozen, Time.time);
			Assert.Equal("Wanted: a rusty wrench.", TradingPost.Narration());

			TradingPost.Click();
			Assert.True(Runtime.RunUntil(() => TradingPost.Narration() == null, 5));
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Time.time > frozen);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}

// The scene states of the made-up TradingPost level: each hands the control to its character.
public class State_TradingPost_Default : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "Default"; }
	public override IEnumerator ImplementState() { AO.Instance.SwitchPlayerControl(AO.Players.Bik); yield return null; }
}

public class State_TradingPost_AmmutsTurn : DefaultSceneStateClass
{
	public override void SetupState() { stateName = "AmmutsTurn"; }
	public override IEnumerator ImplementState() { AO.Instance.SwitchPlayerControl(AO.Players.Ammut); yield return null; }
}

// The TradingPost level, made up for the interaction, inventory and dialogue tests (its files are in
// Data/StreamingAssets/XML Files/TradingPost): Bik, with Ammut and a trader, a crate, a wrench to pick up and a
// noticeboard whose zoomed view shows a poster; the framework as LoadAdventureFramework's prefabs build it, with the
// menu bar, the inventory's screen and the zoomed views. The user's hand moves the mouse and clicks it.
static class TradingPost
{
	static readonly string[] Items = { "wrench", "coin", "rope", "hook", "grapple", "map", "pebble1", "pebble2", "pebble3", "pebble4" };

	/// <summary>Loads the level with what Bik holds, and runs it until its first state has loaded.</summary>
	public static void Load(params string[] bikHolds)
	{
		Framework.Fresh();
		Runtime.Levels.Add("TradingPost");
		Inventory.SetInventory(new List<string>(bikHolds), "Bik");
		Runtime.LevelLoader = level =>
		{
			Framework.Boot();
			Framework.AutoSaved();
			CharacterPrefabs();
			Framework.Level("Bik");
			GameObject center = GameObject.Find("Control Center");
			center.AddComponent<State_TradingPost_Default>();
			center.AddComponent<State_TradingPost_AmmutsTurn>();
			GameObject bik = Character("Bik", new Vector3(-100f, 2f, -200f));
			GameObject.Find("MouseTarget").transform.position = bik.transform.position;
			GameObject npc = new GameObject("NPC");
			Character("Ammut", new Vector3(100f, 2f, -200f)).transform.parent = npc.transform;
			Camera.main.gameObject.AddComponent<CameraFollowGeneric>().target = bik.transform;
			Thing("Crate", "Old Crate", new Vector3(0f, 0f, 0f));
			Thing("wrench", "Wrench", new Vector3(150f, 0f, 0f)).tag = "Pickup";
			Thing("Trader", "Trader", new Vector3(-150f, 0f, 100f));
			Thing("Noticeboard", "Noticeboard", new Vector3(150f, 0f, 150f));
			Interface();
			InventoryScreen();
		};
		Application.LoadLevel("TradingPost");
		Runtime.Run(2);
		// LoadAdventureFramework's part: the framework is up once its parts have started.
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
		Assert.True(Runtime.RunUntil(() => AO.cursor != null && !SceneStatesController.stateLoading && !AO.waiting, 20));
	}

	// ---- the user's hand

	/// <summary>Moves the mouse over an object, through the camera that shows it, and waits until the cursor is there.</summary>
	public static void Point(GameObject target)
	{
		Camera camera = target.layer == 13 ? AO.pCam : target.layer == 21 ? Inventory.Instance.camera : AO.camera2d;
		Input.SetMousePosition(camera.WorldToScreenPoint(target.collider.bounds.center));
		Runtime.Run(3);
	}

	public static void Click()
	{
		Input.SetMouseButton(0, true);
		Runtime.Step();
		Input.SetMouseButton(0, false);
		Runtime.Step();
	}

	public static void Click(GameObject target)
	{
		Point(target);
		Click();
	}

	public static void Click(string name)
	{
		Click(GameObject.Find(name));
	}

	/// <summary>Clicks the object, then the verb (or other button) on the pop-up that opens.</summary>
	public static void Choose(string name, string verb)
	{
		Click(name);
		Runtime.Step();
		Click(PopUp().Find(verb).gameObject);
	}

	public static Transform PopUp()
	{
		return InteractorController.Instance.currentPopup;
	}

	public static string Hover()
	{
		SpriteFontTranslator label = GameObject.Find("InteractWithText").GetComponent<SpriteFontTranslator>();
		return label.enabled ? label.text : null;
	}

	/// <summary>What a character says over its head, or null.</summary>
	public static string Says(string character)
	{
		Transform overhead = GameObject.Find(character).transform.Find("TextOverhead");
		return overhead == null || overhead.GetComponent<exSpriteFont>().text == string.Empty ? null : overhead.GetComponent<exSpriteFont>().text;
	}

	/// <summary>The narration box's text while it is shown, or null.</summary>
	public static string Narration()
	{
		SpriteFontTranslator box = AO.narrationTextBox.GetComponent<SpriteFontTranslator>();
		return box.enabled ? box.text : null;
	}

	public static List<string> Icons()
	{
		List<string> icons = new List<string>();
		foreach (Transform page in GameObject.Find("InventoryItems/Pages").transform)
			foreach (Transform icon in page)
				icons.Add(icon.name);
		return icons;
	}

	// ---- the level's parts

	// The character prefabs: facing targets, avoidance object and the overhead text with its pointer line.
	static void CharacterPrefabs()
	{
		GameObject facing = new GameObject("Manual Facing Targets");
		foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
			Framework.Child(side, facing.transform);
		Runtime.RegisterPrefab("PreFabs/Character/Manual Facing Targets", facing);
		Runtime.RegisterPrefab("PreFabs/Character/activeOvoidanceObject", new GameObject("activeOvoidanceObject"));
		SpriteFontTranslator overhead = Framework.Text("TextOverhead", null);
		overhead.gameObject.AddComponent<Ex2dWrapText>();
		overhead.gameObject.AddComponent<BoxCollider>();
		overhead.gameObject.AddComponent<overheadtextadjustment>();
		Framework.Text("PointLine", overhead.transform).gameObject.AddComponent<PointLineAtCharacter>();
		Runtime.RegisterPrefab("PreFabs/Character/TextOverhead", overhead.gameObject);
	}

	// A character as the level places it: sprite, animation, collider and its walk target, then CharacterAISettings.
	static GameObject Character(string name, Vector3 position)
	{
		new GameObject(name + "Target").transform.position = position;
		GameObject character = GameObject.Find(name) ?? new GameObject(name);
		character.transform.position = position;
		character.AddComponent<exSprite>().atlas = new exAtlas { elements = new[] { new exAtlas.Element { name = name + "-Front" } } };
		character.AddComponent<exSpriteAnimation>();
		character.AddComponent<BoxCollider>().size = new Vector3(40f, 1f, 60f);
		character.AddComponent<CharacterAISettings>();
		character.AddComponent<Interactor>().objrealname = name;
		return character;
	}

	static GameObject Thing(string name, string realName, Vector3 position)
	{
		GameObject thing = Framework.Sprite(name, null, name).gameObject;
		thing.transform.position = position;
		thing.AddComponent<BoxCollider>().size = new Vector3(60f, 1f, 60f);
		thing.AddComponent<Interactor>().objrealname = realName;
		return thing;
	}

	// Pointer-layer parts under the pointer camera: the menu bar's buttons (look verb, the held item's button, the pack) and the
	// zoomed views, with the noticeboard's poster; the cursor's item sprites.
	static void Interface()
	{
		GameObject menus = GameObject.Find("Menus");
		menus.transform.localPosition = new Vector3(0f, 0f, 20f);
		MenuButton("buttonLook", menus.transform, -400f, "eye").AddComponent<mouseIcons>().iconName = "mouseLook";
		MenuButton("buttonCurrentInv", menus.transform, -300f, "blank").AddComponent<CurrentInvItem>();
		MenuButton("buttonInventory", menus.transform, -200f, "inventory").AddComponent<IconInventory>();

		GameObject zoomed = new GameObject("ZoomedViewObjects");
		zoomed.AddComponent<ZoomedViewObjectsDefaultSetup>();
		GameObject view = Framework.Child("PosterView", zoomed.transform);
		view.transform.localRotation = Quaternion.identity;
		view.transform.localPosition = new Vector3(2000f, 2000f, 2000f);
		view.AddComponent<ZoomedInteractionToggle>();
		GameObject poster = Framework.Child("Poster", view.transform);
		poster.transform.localPosition = Vector3.zero;
		poster.transform.localRotation = Quaternion.identity;
		poster.layer = 13;
		poster.AddComponent<BoxCollider>().size = new Vector3(200f, 200f, 1f);
		poster.AddComponent<InteractorZoomedView>();
		AO.cursor.InventoryAtlas = Framework.Atlas(Items);
	}

	static GameObject MenuButton(string name, Transform menus, float x, string sprite)
	{
		GameObject button = Framework.Sprite(name, menus, Framework.Themed(sprite)).gameObject;
		button.transform.localRotation = Quaternion.identity;
		button.transform.localPosition = new Vector3(x, -330f, 0f);
		button.layer = 13;
		button.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		button.AddComponent<Animation>();
		return button;
	}

	// The inventory's screen on the inventory layer (21), seen by its own camera looking down: the items' sprites, the
	// menu's verb buttons (use-with among them) and exit, laid out with the page buttons for clicking.
	static void InventoryScreen()
	{
		GameObject inventoryCamera = GameObject.Find("Inventory");
		inventoryCamera.transform.localPosition = new Vector3(0f, 100f, 0f);
		inventoryCamera.transform.eulerAngles = new Vector3(90f, 0f, 0f);
		inventoryCamera.camera.orthographic = true;
		inventoryCamera.camera.orthographicSize = Screen.height / 2f;
		inventoryCamera.GetComponent<TouchInteractionWithLayerSelect>().layerMask = new LayerMask { value = 1 << 21 };
		Framework.ItemSprites(Items);

		Transform row = GameObject.Find("InteractionButtonsInventory").transform;
		string[] names = { "InventoryInteractButton", "InventoryLookButton", "InventoryCombineButton", "InventoryUseWithButton", "InventoryExitButton" };
		string[] verbs = { "mouseHand", "mouseLook", "combineInv", "useWith", "exit" };
		string[] sprites = { "hand", "eye", "combine", "check", "close" };
		for (int i = 0; i < names.Length; i++)
		{
			Transform inPrefab = row.Find(names[i]);
			GameObject button = inPrefab != null ? inPrefab.gameObject : Framework.Sprite(names[i], row, Framework.Themed(sprites[i])).gameObject;
			InventoryButton(button, -300f + 60f * i, -300f).AddComponent<InvButtons>().iconName = verbs[i];
		}
		foreach (string page in new[] { "pgUp", "pgDown", "pgUp2", "pgDown2" })
			InventoryButton(GameObject.Find(page), page.StartsWith("pgUp") ? 250f : 310f, page.EndsWith("2") ? -250f : -300f);
	}

	// Lays an inventory button out at x, z of its row, its collider (the page buttons' comes with the framework)
	// 40 wide.
	static GameObject InventoryButton(GameObject button, float x, float z)
	{
		button.layer = 21;
		button.transform.localPosition = new Vector3(x, 0f, z);
		BoxCollider box = button.GetComponent<BoxCollider>() ?? button.AddComponent<BoxCollider>();
		box.size = new Vector3(40f, 1f, 40f);
		return button;
	}
}
