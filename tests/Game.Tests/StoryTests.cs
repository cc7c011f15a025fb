using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using G = GlobalVariablesHolder;

// The story from the title's New Game through the levels' scene states, with saves and loads on the way. The
// levels' made-up sequence files are in Data/StreamingAssets/XML Files/<Level>.
public class StoryTests
{
	// A story level as LoadAdventureFramework and the level's prefabs build it, over Framework.Level: the main
	// camera following the player, the walking target's mover, the clipping planes, the music sources, the
	// characters (the player first, the others under "NPC"), the level's state components beside
	// SceneStatesController, and LoadAdventureFramework's flag.
	static void Level(string[] characters, Type[] states, params Type[] sequences)
	{
		// Level does not go through Framework.LevelStart; Booted has already built the boot
		// objects, so only the autosave notice is added here.
		Framework.AutoSaved();
		Framework.Level(characters[0], sequences);
		new GameObject("A*").AddComponent<AstarPath>();
		GameObject center = GameObject.Find("Control Center");
		// The state components sit beside the SceneStatesController that Framework.Level put on
		// the control center.
		foreach (Type state in states)
			center.AddComponent(state);
		center.AddComponent<DefaultScriptsFinishedLoading>();

		GameObject camera = Camera.main.gameObject;
		// The lead is found by name because Framework.Level created an empty object called
		// characters[0] and tagged it Player; Character later fills that same object.
		camera.AddComponent<CameraFollowGeneric>().target = GameObject.Find(characters[0]).transform;
		camera.AddComponent<CameraZoom>();
		GameObject.Find("Camera2d").AddComponent<TargetMoverForAIFollow>();
		Framework.ClippingPlanes();

		// Skipped when an object of that name exists already, so a level never gets a second pair
		// of music sources.
		if (GameObject.Find("Background Music") == null)
		{
			GameObject one = new GameObject("Background Music");
			Framework.Child("Background Music 2", one.transform);
			// The find returns the child made just above, so both sources get the same loop and
			// save settings.
			foreach (GameObject music in new[] { one, GameObject.Find("Background Music 2") })
			{
				music.AddComponent<AudioSource>().loop = true;
				music.AddComponent<SaveGeneric>().objectAudioSource = true;
			}
			one.AddComponent<BackgroundMusic>();
		}

		CharacterPrefabs();
		// MouseTarget comes from Framework.Level; saving its local position lets a load put the
		// player's walk target back.
		GameObject.Find("MouseTarget").AddComponent<SaveGeneric>().transformLocalPosSave = true;
		GameObject npc = new GameObject("NPC");
		foreach (string name in characters)
			Character(name, name == characters[0] ? null : npc.transform);
		// Added last, so its Awake lowers LoadAdventureFramework's flag after the level is built
		// and its Start raises it a frame later.
		center.AddComponent<FrameworkLoadedFlag>();
	}

	// The pieces that CharacterAISettings instantiates under each character.
	static void CharacterPrefabs()
	{
		GameObject facing = new GameObject("Manual Facing Targets");
		foreach (string side in new[] { "Top", "Bottom", "Left", "Right" })
			Framework.Child(side, facing.transform);
		// Registered by resource path; the template objects themselves also stay in the scene as
		// plain objects.
		Runtime.RegisterPrefab("PreFabs/Character/Manual Facing Targets", facing);
		GameObject avoid = new GameObject("activeOvoidanceObject");
		avoid.AddComponent<BoxCollider>();
		avoid.AddComponent<DynamicGridObstacleRenvevikVer>();
		Runtime.RegisterPrefab("PreFabs/Character/activeOvoidanceObject", avoid);
		Runtime.RegisterPrefab("PreFabs/Character/TextOverhead", Framework.Text("TextOverhead", null).gameObject);
	}

	// A character as a level places it: sprite, clips, collider, click and save settings, then CharacterAISettings;
	// its walk target, like the player's MouseTarget, keeps its place in a save.
	static GameObject Character(string name, Transform parent)
	{
		// For the lead this reuses the Player object from Framework.Level, and parent is then
		// ignored.
		GameObject character = GameObject.Find(name) ?? Framework.Child(name, parent);
		// Placed at the root under the character's name plus "Target", e.g. "RaylanTarget".
		GameObject target = Framework.Child(name + "Target", null);
		target.transform.position = character.transform.position;
		target.AddComponent<SaveGeneric>().transformLocalPosSave = true;
		// Element 3 is the walk sprite; each clip below points its single frame at it, so for
		// "Ammut" all six clips show "AmmutWalk".
		exAtlas atlas = Framework.Atlas(name + "-Front", name + "-Back", name + "-Side", name + "Walk");
		character.AddComponent<exSprite>().atlas = atlas;
		exSpriteAnimation clips = character.AddComponent<exSpriteAnimation>();
		// Clip names are the character name plus suffix, e.g. "Ammut_SideArm", the clip the tray
		// test waits for.
		foreach (string clip in new[] { "Front", "Back", "Right", "_FrontArm", "_BackArm", "_SideArm" })
		{
			exSpriteAnimClip c = new exSpriteAnimClip { name = name + clip, wrapMode = WrapMode.Loop };
			c.frameInfos.Add(new exSpriteAnimClip.FrameInfo { atlas = atlas, index = 3 });
			clips.AddAnimation(c);
		}
		character.AddComponent<BoxCollider>();
		character.AddComponent<Interactor>();
		character.AddComponent<CharacterAISettings>();
		return character;
	}

	// The title level: its framework (no state of its own here) and the main menu's New Game button, which the
	// menu's camera clicks through.
	static void Title()
	{
		Framework.AutoSaved();
		Framework.Level("Bik");
		GameObject menu = new GameObject("MenuCamera");
		menu.AddComponent<Camera>();
		// 1 << 5 is 32, so the menu camera's clicks only hit objects on layer 5.
		menu.AddComponent<TouchInteractionWithLayerSelect>().layerMask = new LayerMask { value = 1 << MenuLayer };
		GameObject newGame = Framework.Text("NewGame", menu.transform).gameObject;
		// The menu camera sits at the origin with no rotation, looking along +z; 10 units ahead on
		// its axis puts the 4 by 1 collider under the screen centre, where the test clicks.
		newGame.transform.localPosition = new Vector3(0f, 0f, 10f);
		newGame.layer = MenuLayer;
		newGame.AddComponent<BoxCollider>().size = new Vector3(4f, 1f, 1f);
		newGame.AddComponent<menuClicks>();
	}

	/// <summary>
	/// Shared by the menu camera's mask and the New Game button, so the two must agree.
	/// </summary>
	const int MenuLayer = 5;

	// Briberio, the ship: the crew (Ammut leads), the sandwich puzzle's props, the mop and the extinguisher, the
	// ship's exterior camera with its stars and scan lines, and the planet SET that the SETIntro chapter shows.
	static void Briberio()
	{
		// Ammut is listed first and so leads as the level loads; the intro test later expects Bik
		// as AO.player.
		Level(new[] { "Ammut", "Bik", "Talandra", "Tatenen" }, new[] { typeof(State_Briberio_Default) }, typeof(SETIntro));
		foreach (string prop in new[] { "BreadSlice", "BreadSliceTatenenTable", "metalTray", "mop", "FireExtinguisher", "fridge" })
			Framework.Sprite(prop, null).gameObject.AddComponent<BoxCollider>();
		// Only the fridge among the props is an interactor; the intro test reads its object state.
		GameObject.Find("fridge").AddComponent<Interactor>();
		GameObject scanLines = Framework.Sprite("ScanLineOverlay", null).gameObject;
		Framework.Sprite("ScanLines", scanLines.transform);
		scanLines.AddComponent<ScanLines>();
		foreach (string stars in new[] { "ExteriorShipCamStars", "MainCamStars" })
			new GameObject(stars).AddComponent<SGT_Starfield>();
		new GameObject("ExteriorShipCamera").AddComponent<Camera>();
		Transform cutScenes = Framework.Child("BriberioCutScenes", new GameObject("BriberioExterior").transform).transform;
		Framework.Child("MovingStars", cutScenes).AddComponent<ParticleSystem>();
		Framework.Sprite("SETBig", null);
	}

	[Fact]
	public void NewGameOnTheTitleLoadsBriberioInTheSETIntroChapterWhichStartsTheIntro()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// Booted adds the loading screen itself, so only the title and the ship are given.
			List<string> loaded = Booted(new Dictionary<string, Action> { { "Bik_MainMenu", Title }, { "Briberio", Briberio } });
			Application.LoadLevel("Bik_MainMenu");
			Runtime.Run(2);
			// Set to a late story state first, so finding SETIntro afterwards shows that New Game
			// reset it.
			G.Instance.CurrentLateroursState = G.BriberioState.ENDWander;
			// Screen centre is where the New Game collider sits in front of the menu camera.
			Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
			Runtime.Run(2);
			// Button down for one stepped frame, then up: a single click.
			Input.SetMouseButton(0, true);
			Runtime.Step();
			Input.SetMouseButton(0, false);
			// Up to 120 frames for the title, loading screen and ship to load and the intro
			// sequence to start; a failure prints the logged errors.
			Assert.True(Runtime.RunUntil(() => loaded.Count == 3 && SequenceController.Instance.sequenceRunning, 120), string.Join("\n", errors));

			Assert.Equal(new[] { "Bik_MainMenu", "LoadingScreen", "Briberio" }, loaded);
			Assert.Equal(G.BriberioState.SETIntro, G.Instance.CurrentLateroursState);
			Assert.Equal("Default", SceneStatesController.Instance.GetState());
			Assert.Equal("SETIntro", SequenceController.Instance.currentSequence);
			Assert.Equal("Bik", AO.player.name);
			// The SETIntro chapter's setup: Talandra and the mop unclickable, the extinguisher
			// clickable, the fridge in state 1.
			Assert.False(GameObject.Find("Talandra").collider.enabled);
			Assert.True(GameObject.Find("FireExtinguisher").collider.enabled);
			Assert.False(GameObject.Find("mop").collider.enabled);
			Assert.Equal(1, AO.GetObjectState("fridge"));
			// Five more frames let the intro switch to the exterior shot, its music and the
			// waiting cursor.
			Runtime.Run(5);
			Assert.True(GameObject.Find("SETBig").GetComponent<SpriteTranslator>().enabled);
			Assert.True(GameObject.Find("ExteriorShipCamera").camera.enabled);
			Assert.False(AO.camera2d.enabled);
			Assert.Equal("SETIntro", G.Instance.audio.clip.name);
			Assert.Equal("mouseWait", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// SETCityTwo's boss room: the boss and a guard; Bik leads.
	static void CityTwo()
	{
		// Bik leads here; the second state is the one the boss test loads the level in.
		Level(new[] { "Bik", "Ammut", "Talandra", "Boss", "SetSecurityGuard4" },
			new[] { typeof(State_SETCityTwo_Default), typeof(State_SETCityTwo_BossCutSceneRevealingPlans) },
			typeof(BossCutSceneBeforeArrivingOnSET));
	}

	// SETRuralArea: the party (Ammut leads) and Tatenen, the area's camera limits and object states, Raylan and
	// the junkyard gate whose states the area's sequences set, and the monster on its path.
	static void RuralArea()
	{
		Level(new[] { "Ammut", "Bik", "Talandra", "Tatenen" },
			new[] { typeof(State_SETRuralArea_Default), typeof(State_SETRuralArea_AmmutSearching), typeof(State_SETRuralArea_BriberioFlyAwayFromCity),
				typeof(State_SETRuralArea_RoadToFarm), typeof(State_SETRuralArea_BikJunkyard), typeof(State_SETRuralArea_BikSearching) },
			typeof(TalkToRaylanFirstTime), typeof(MoveToMonsterPath), typeof(MonsterAttack), typeof(DecideGrenadePoll),
			typeof(EnterAttackMonsterMode), typeof(GotBothParts), typeof(leavejunkyard), typeof(EnterJunkyard));
		CameraFollowLimitArea raylan = new CameraFollowLimitArea { AreaName = "RaylanArea", limitCoords = new CameraFollowLimit(2000f, 400f, 900f, -200f) };
		new GameObject("MoveToTriggers").AddComponent<CamFollowLimits>().LimitAreas = new[] { raylan };
		new GameObject("ObjectStates").AddComponent<ObjectstatesSETRuralArea>();
		Character("Raylan", GameObject.Find("NPC").transform);
		GameObject gate = Framework.Sprite("Junkyard", null).gameObject;
		gate.AddComponent<BoxCollider>();
		gate.AddComponent<Interactor>();
		MonsterPath();
	}

	// The monster (head and walking body) with the grenade in its mouth, Ammut's health text, the path's exit that
	// the fight closes, and the grenade pole: Ammut's pose, the pole, its close-up and its put-away text.
	static void MonsterPath()
	{
		GameObject monster = new GameObject("Monster");
		monster.transform.position = new Vector3(-5550f, 2f, 219f);
		Framework.Sprite("MonsterHead", monster.transform).gameObject.AddComponent<BoxCollider>();
		GameObject body = Framework.Sprite("MonsterBody", monster.transform).gameObject;
		body.AddComponent<BoxCollider>();
		body.AddComponent<exSpriteAnimation>();
		body.AddComponent<SpriteAnimationTranslator>();
		monster.AddComponent<ShirShirMovement>();
		Framework.Sprite("GrenadeInMonsterMouth", null).gameObject.AddComponent<BoxCollider>().isTrigger = true;
		Framework.Text("AmmutHealthMeterText", null).gameObject.AddComponent<TextButtonBase>();
		Framework.Child("ExitMonsterPathDuringAttack", null).AddComponent<BoxCollider>().isTrigger = true;
		// Added to the atlas that Ammut's clips share, which they set back on the sprite as they play.
		exAtlas ammut = GameObject.Find("Ammut").GetComponent<exSprite>().atlas;
		ammut.elements = new List<exAtlas.Element>(ammut.elements) { new exAtlas.Element { name = "AmmutHoldingStick" } }.ToArray();
		Framework.Sprite("GrenadeOnStick", null).enabled = false;
		Framework.Child("ThrustGrenade", null).AddComponent<ZoomedInteractionToggle>();
		Framework.Text("poleawaytext", null).gameObject.AddComponent<TextButtonBase>();
	}

	// The loading screen between levels holds its loading bar.
	static void LoadingScreen()
	{
		Framework.Text("Loading", null);
	}

	// A fresh engine with the save system and the globals booted in a level about to be left, building the given
	// levels and the loading screen as they load; returns the list of the levels loaded.
	static List<string> Booted(Dictionary<string, Action> levels)
	{
		// The engine is fresh and already booted, standing in for the level being left when the
		// first load is asked for.
		Framework.Fresh();
		Framework.Boot();
		Framework.AutoSaved();
		// Writes into the caller's dictionary, so every test gets the loading screen.
		levels["LoadingScreen"] = LoadingScreen;
		List<string> loaded = new List<string>();
		Runtime.LevelLoader = level =>
		{
			// Every requested level is recorded, also one with no builder, which then loads empty.
			loaded.Add(level);
			Action populate;
			if (levels.TryGetValue(level, out populate))
				populate();
		};
		return loaded;
	}

	[Fact]
	public void TheBossCutSceneStateRunsItsSequenceWhoseEndLandsTheCrewInTheRuralAreasDefault()
	{
		List<string> errors = Framework.Errors();
		try
		{
			List<string> loaded = Booted(new Dictionary<string, Action> { { "SETCityTwo", CityTwo }, { "SETRuralArea", RuralArea } });
			// Loading straight into a named state starts that state's cutscene.
			AO.LoadNewLevel("SETCityTwo", "BossCutSceneRevealingPlans");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance != null && SequenceController.Instance.sequenceRunning, 20));
			Assert.Equal("BossCutSceneRevealingPlans", SceneStatesController.Instance.GetState());
			Assert.Equal("BossCutSceneBeforeArrivingOnSET", SequenceController.Instance.currentSequence);
			// The cutscene turns the camera onto the boss and places him; the cameras look down at
			// the x/z plane, so x and z give his floor position.
			Assert.Same(GameObject.Find("Boss").transform, Camera.main.GetComponent<CameraFollowGeneric>().target);
			Vector3 boss = GameObject.Find("Boss").transform.position;
			Assert.Equal(new Vector2(6325f, -129f), new Vector2(boss.x, boss.z));

			// Set to RoadToFarm first, so the later Default shows that arriving in the rural area
			// resets it.
			G.Instance.CurrentSETRuralState = G.SETRuralState.RoadToFarm;
			// Up to 600 frames for the cutscene to run out and the rural area's first state to
			// load.
			Assert.True(Runtime.RunUntil(() => loaded.Count == 2 && !SceneStatesController.stateLoading, 600));
			Assert.Equal(new[] { "SETCityTwo", "SETRuralArea" }, loaded);
			Assert.Equal(G.SETRuralState.Default, G.Instance.CurrentSETRuralState);
			Assert.Equal("Default", SceneStatesController.Instance.GetState());
			Assert.Equal("Ammut", AO.player.name);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			// The followers form a chain: Talandra follows Ammut, Bik follows Talandra.
			Assert.Same(GameObject.Find("Ammut").transform, GameObject.Find("Talandra").GetComponent<AIFollowNew>().target);
			Assert.Same(GameObject.Find("Talandra").transform, GameObject.Find("Bik").GetComponent<AIFollowNew>().target);
			Assert.False(GameObject.Find("Tatenen").collider.enabled);
			Assert.Equal("SETRuralAmmut", GameObject.Find("Background Music").audio.clip.name);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The engine booted into SETRuralArea (built by the given populate), its first state loaded.
	static void RuralAreaLoaded(Action populate)
	{
		// The list of loaded levels is not needed here and is dropped.
		Booted(new Dictionary<string, Action> { { "SETRuralArea", populate } });
		Application.LoadLevel("SETRuralArea");
		Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "SETRuralArea" && !SceneStatesController.stateLoading, 20));
	}

	[Fact]
	public void TalkingToRaylanSetsObjectStatesPastAMisspeltNameAndTheAreaStateSavesAsAmmutSearching()
	{
		List<string> logs = new List<string>();
		List<string> errors = new List<string>();
		try
		{
			RuralAreaLoaded(RuralArea);
			// Set after the level is up, so only the sequence's logs are checked; plain logs go to
			// logs, every other type to errors.
			Runtime.LogHandler = (type, text) => (type == LogType.Log ? logs : errors).Add(text);
			SequenceController.Instance.StartSequence("TalkToRaylanFirstTime");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning && !SceneStatesController.stateLoading, 30));

			Assert.Equal(2, AO.GetObjectState("Raylan"));
			// The sequence data names an object that does not exist; that is logged at Log level
			// and the remaining steps still set the Junkyard state.
			Assert.Contains("Error in XML Raylen", logs);
			Assert.Equal(2, AO.GetObjectState("Junkyard"));
			Assert.Equal(G.SETRuralState.AmmutSearching, G.Instance.CurrentSETRuralState);
			Assert.Equal("AmmutSearching", SceneStatesController.Instance.GetState());
			// Talandra is parked and stops following for the search.
			Assert.Equal(new Vector3(5261f, 2f, 261f), GameObject.Find("Talandra").transform.position);
			Assert.False(GameObject.Find("Talandra").GetComponent<AIFollowNew>().isFollowing);
			// 2000 is RaylanArea's first limit value, now the camera's right limit.
			Assert.Equal(2000f, Camera.main.GetComponent<CameraFollowGeneric>().RightMax);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());

			SaveSystemV1.Instance.MenuSave("Slot");
			// ES2's file?tag= form reads one tagged value out of the slot file that
			// MenuSave("Slot") wrote as Slot.sav.
			string slot = SaveSystemV1.saveDirectory + "/Slot.sav?tag=";
			Assert.Equal("AmmutSearching", ES2.Load<string>(slot + "SceneStateName"));
			// Raylan's interactor state under its save key carries the 2 set by the sequence.
			Assert.Equal(2, ES2.LoadDictionary<string, int>(slot + "intDictionary")["Raylan_InteractorSave_STATE-Interactor"]);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheWalkToTheMonsterFirstAutoSavesShowingTheNoticeAndWritingItsSlot()
	{
		List<string> errors = Framework.Errors();
		try
		{
			RuralAreaLoaded(RuralArea);
			// The notice that Level's Framework.AutoSaved call made, disabled until a save shows
			// it.
			exSpriteFont notice = GameObject.Find("AutoSaved").GetComponent<exSpriteFont>();
			SequenceController.Instance.StartSequence("MoveToMonsterPath");
			// Within two frames of the sequence starting the autosave shows "Saving...", and one
			// stepped frame later "Game Saved".
			Assert.True(Runtime.RunUntil(() => notice.enabled, 2));
			Assert.Equal("Saving...", notice.text);
			Runtime.Step();

			Assert.Equal("Game Saved", notice.text);
			// The autosave slot for this area, checked for level, state and lead character.
			string slot = SaveSystemV1.saveDirectory + "/AS_SETOutSkirts.sav?tag=";
			Assert.Equal("SETRuralArea", ES2.Load<string>(slot + "CurrentLevel"));
			Assert.Equal("Default", ES2.Load<string>(slot + "SceneStateName"));
			Assert.Equal("Ammut", ES2.Load<string>(slot + "SaveLeadCharacter"));
			Assert.Equal("AS_SETOutSkirts.sav", SaveSystemV1.Instance.LatestAutoSaveName);
			// 50 frames later the notice has been hidden again.
			Runtime.Run(50);
			Assert.False(notice.enabled);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheMonsterPathLandsOnTheRoadToTheFarmWhereTheGrenadePoleStartsTheFightAndElsewhereIsPutAway()
	{
		List<string> errors = Framework.Errors();
		try
		{
			RuralAreaLoaded(RuralArea);
			// In the rural area's Default state the pole decision takes the branch that puts the
			// pole away.
			SequenceController.Instance.StartSequence("DecideGrenadePoll");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "NegativeTakeOutGrenadePoll", 10));

			// Frames for that branch to run before the next sequence is started.
			Runtime.Run(30);
			SequenceController.Instance.StartSequence("MoveToMonsterPath");
			// The walk leads on to MonsterAttack, whose end sets the road-to-the-farm state.
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "MonsterAttack", 300));
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 300));
			Assert.Equal(G.SETRuralState.RoadToFarm, G.Instance.CurrentSETRuralState);
			Assert.Equal("RoadToFarm", SceneStatesController.Instance.GetState());
			Assert.Equal("Ammut", AO.player.name);
			Assert.False(GameObject.Find("Tatenen").collider.enabled);
			Assert.Equal("SETRuralAmutShirShirAttack", GameObject.Find("Background Music").audio.clip.name);

			// The same decision again, now in RoadToFarm, takes the fight branch.
			SequenceController.Instance.StartSequence("DecideGrenadePoll");
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "EnterAttackMonsterMode", 10));
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));
			// AmmutHoldingStick is the element MonsterPath added to Ammut's atlas.
			Assert.Equal("AmmutHoldingStick", AO.player.GetComponent<SpriteTranslator>().CurrentSpriteName);
			Assert.True(GameObject.Find("GrenadeOnStick").GetComponent<SpriteTranslator>().enabled);
			Assert.False(GameObject.Find("ExitMonsterPathDuringAttack").collider.enabled);
			Assert.Equal(Vector3.zero, GameObject.Find("ThrustGrenade").transform.localPosition);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void WithBothPartsBikLeadsInTheJunkyardWhoseOpeningPlaysOnTheFirstEntryAndLeavingItHeSearches()
	{
		List<string> errors = Framework.Errors();
		try
		{
			RuralAreaLoaded(RuralArea);
			SequenceController.Instance.StartSequence("GotBothParts");
			// GotBothParts hands the lead to Bik and switches the area to BikJunkyard, whose
			// opening sequence is then running.
			Assert.True(Runtime.RunUntil(() => SequenceController.Instance.currentSequence == "BikStartJunkyard", 20));
			Assert.Equal(G.SETRuralState.BikJunkyard, G.Instance.CurrentSETRuralState);
			Assert.Equal("BikJunkyard", SceneStatesController.Instance.GetState());
			Assert.Equal("Bik", AO.player.name);
			Assert.False(GameObject.Find("Tatenen").collider.enabled);

			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 100));
			// Leaving the junkyard switches the area to BikSearching with Bik still leading.
			SequenceController.Instance.StartSequence("leavejunkyard");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 300));
			Assert.Equal(G.SETRuralState.BikSearching, G.Instance.CurrentSETRuralState);
			Assert.Equal("BikSearching", SceneStatesController.Instance.GetState());
			Assert.Equal("Bik", AO.player.name);

			// Entering again restores BikJunkyard; the sequence still named is EnterJunkyard, not
			// the opening BikStartJunkyard, so the opening does not play twice.
			SequenceController.Instance.StartSequence("EnterJunkyard");
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 300));
			Runtime.Run(10);
			Assert.Equal("BikJunkyard", SceneStatesController.Instance.GetState());
			Assert.Equal("EnterJunkyard", SequenceController.Instance.currentSequence);
			Assert.Equal("Bik", AO.player.name);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheMonsterAttackSetsTheMonstersHeadBobbingBetweenItsTwoPosesAgainAndAgain()
	{
		List<string> errors = Framework.Errors();
		try
		{
			RuralAreaLoaded(RuralArea);
			// Found by path, as the child of Monster.
			Transform head = GameObject.Find("Monster/MonsterHead").transform;
			Vector2[] poses = { new Vector2(89f, 131f), new Vector2(100f, 124f) };
			List<Vector2> reached = new List<Vector2>();
			SequenceController.Instance.StartSequence("MonsterAttack");
			Assert.True(Runtime.RunUntil(() =>
			{
				Vector2 at = new Vector2(head.localPosition.x, head.localPosition.y);
				// A pose is recorded when the head's x/y exactly matches one of the two and
				// differs from the last recorded pose, so a pose held over several frames counts
				// once; four entries mean two full bobs.
				if (Array.IndexOf(poses, at) >= 0 && (reached.Count == 0 || reached[reached.Count - 1] != at))
					reached.Add(at);
				return reached.Count == 4;
			}, 600), "poses reached: " + string.Join(", ", reached));

			Assert.Equal(new[] { poses[0], poses[1], poses[0], poses[1] }, reached);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// The camp at night as the abduction finds it: Bik, Ean and the dog, the others and the fire, the darkness and the
	// UFO's light, beam and particles, the 2d/3d camera, the music, the skip text (off until the cutscene turns it
	// on) and the tents' trigger that holds the cutscene; the developers' button that starts it.
	static void Camp()
	{
		Framework.AutoSaved();
		Framework.Level("Bik");
		// A bare audio source: the camp has no BackgroundMusic component.
		new GameObject("Background Music").AddComponent<AudioSource>();
		GameObject.Find("FadeOutToBlack").AddComponent<Animation>();
		Camera.main.gameObject.AddComponent<Animation>();
		CharacterPrefabs();
		GameObject npc = new GameObject("NPC");
		foreach (string name in new[] { "Bik", "Ean", "Dog" })
			Character(name, name == "Bik" ? null : npc.transform);
		foreach (string sprite in new[] { "Cam", "Micah", "Fire", "UFO", "2dFadeArea", "2dUfoLight", "gameboy" })
			Framework.Sprite(sprite, null);
		foreach (string particles in new[] { "CamMarshmallowParticles", "UFOParticleBeam", "UFODustParticles" })
			new GameObject(particles).AddComponent<ParticleSystem>();
		new GameObject("UFOBeam").AddComponent<Light>();
		new GameObject("BugsParticlesFlat");
		new GameObject("Camera2d3d").AddComponent<Camera>().enabled = false;
		GameObject skip = Framework.Text("NextLevel", null).gameObject;
		skip.AddComponent<BoxCollider>();
		// Disabled until the cutscene enables it, which the test waits for.
		skip.AddComponent<SkipToBriberioFromUFOAbduction>().enabled = false;
		new GameObject("TentsTrigger").AddComponent<abduction>();
		new GameObject("SkipOpening");
		GameObject button = Framework.Text("Trigger Abduction", null).gameObject;
		button.AddComponent<BoxCollider>();
		button.AddComponent<trigAbducDev>();
	}

	[Fact]
	public void TheTriggerAbductionButtonRunsTheCutsceneThroughTheCameraSwitchAndTheSkipToTheAbductionRoom()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The abduction room builds only its autosave notice; the test only needs it to load.
			List<string> loaded = Booted(new Dictionary<string, Action> { { "Campsite", Camp }, { "AbductionRoomInteractive", Framework.AutoSaved } });
			Application.LoadLevel("Campsite");
			Runtime.Run(2);
			// Sends the input message a tap would, to start the cutscene.
			GameObject.Find("Trigger Abduction").SendMessage("OnInputDown");
			// Up to 500 frames for the camera switch; the 2d camera goes off and the button is
			// gone.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("Camera2d3d").camera.enabled, 500));
			Assert.False(AO.camera2d.enabled);
			Assert.Null(GameObject.Find("Trigger Abduction"));

			// Then the skip text is enabled, and within 4600 more frames the abduction room loads.
			Assert.True(Runtime.RunUntil(() => GameObject.Find("NextLevel").GetComponent<SkipToBriberioFromUFOAbduction>().enabled, 2500));
			Assert.True(Runtime.RunUntil(() => loaded.Count == 2, 4600));
			Assert.Equal(new[] { "Campsite", "AbductionRoomInteractive" }, loaded);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// SETCityOne's alley: Ammut, the camera's opening limits and place, the puzzle flags and the robot cart.
	static void CityOne()
	{
		Level(new[] { "Ammut" }, new[] { typeof(State_SETCityOne_Default) }, typeof(TrayOnCart));
		CameraFollowLimitArea alley = new CameraFollowLimitArea { AreaName = "FirstAlleyWay", limitCoords = new CameraFollowLimit(-9000f, -11000f, 300f, -300f) };
		new GameObject("MoveToTriggers").AddComponent<CamFollowLimits>().LimitAreas = new[] { alley };
		new GameObject("openingcampos");
		new GameObject("ObjectStates").AddComponent<ObjectstatesSETCityOne>();
		Character("Cart", GameObject.Find("NPC").transform).transform.position = new Vector3(-10380f, 2f, -3f);
	}

	[Fact]
	public void PuttingTheTrayOnTheCartPlaysAmmutsInteractionAndLeavesTheTrayOnTheCart()
	{
		List<string> errors = Framework.Errors();
		try
		{
			Booted(new Dictionary<string, Action> { { "SETCityOne", CityOne } });
			Application.LoadLevel("SETCityOne");
			Assert.True(Runtime.RunUntil(() => Application.loadedLevelName == "SETCityOne" && !SceneStatesController.stateLoading, 20));
			// Waits for the level's opening sequence to end before the test acts.
			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 50));
			// A Vector2 warp maps to x and z: Ammut lands at x -10500, 120 units left of the cart
			// at -10380.
			AO.WarpMoveGlobalPlayerCharacter(new Vector2(-10500f, -3f));
			// The serving tray must be in the inventory for TrayOnCart; the test expects it gone
			// afterwards.
			Inventory.Instance.addinv("servingtray");
			SpriteAnimationTranslator ammut = GameObject.Find("Ammut").GetComponent<SpriteAnimationTranslator>();
			SequenceController.Instance.StartSequence("TrayOnCart");
			// "Ammut_SideArm" is one of the clips Character gave Ammut.
			Assert.True(Runtime.RunUntil(() => ammut.IsPlaying("Ammut_SideArm"), 300));

			Assert.True(Runtime.RunUntil(() => !SequenceController.Instance.sequenceRunning, 20));
			Assert.True(ObjectstatesSETCityOne.Instance.trayoncartNoG);
			// The cart's still-right sprite now shows the tray.
			Assert.Equal("CartSide1-trayNoG", GameObject.Find("Cart").GetComponent<CharacterWalkingAnimation>().StillRight);
			Assert.False(Inventory.Instance.InventoryContains("servingtray"));
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	// One object of each kind that the save system keeps besides the characters, Raylan and the area's object
	// states, as levels hold them: a lamp (position, light, renderer), a sign (sprite, collider), a camera and a
	// radio (sound, animation).
	static void SavedObjects()
	{
		GameObject lamp = new GameObject("Lamp");
		lamp.AddComponent<Light>();
		lamp.AddComponent<MeshRenderer>();
		SaveGeneric lampSave = lamp.AddComponent<SaveGeneric>();
		// Each SaveGeneric flag picks one part of its object to save: here position, light and
		// renderer.
		lampSave.transformLocalPosSave = lampSave.lightSave = lampSave.rendererSave = true;
		GameObject sign = Framework.Sprite("Sign", null, "signOld", "signNew").gameObject;
		sign.AddComponent<BoxCollider>();
		SaveGeneric signSave = sign.AddComponent<SaveGeneric>();
		signSave.ex2dSave = signSave.colliderSave = true;
		GameObject skyCam = new GameObject("SkyCam");
		skyCam.AddComponent<Camera>();
		skyCam.AddComponent<SaveGeneric>().cameraObject = true;
		GameObject radio = new GameObject("Radio");
		radio.AddComponent<AudioSource>().clip = Resources.Load("Music/BikLonging") as AudioClip;
		// A 10 second looping clip lets the dial's time run on past the save, so a load can be
		// checked against the time read before saving.
		radio.AddComponent<Animation>()["RadioDial"].clip.length = 10f;
		radio.animation["RadioDial"].wrapMode = WrapMode.Loop;
		SaveGeneric radioSave = radio.AddComponent<SaveGeneric>();
		radioSave.objectAudioSource = radioSave.animationSave = true;
	}

	[Fact]
	public void AFullLoadRestoresEveryObjectTheAreaStateAndTheLeadCharacter()
	{
		List<string> errors = Framework.Errors();
		try
		{
			// The rural area plus the saved-object samples, built again on the reload.
			RuralAreaLoaded(() => { RuralArea(); SavedObjects(); });
			G.Instance.SetSETRuralState(G.SETRuralState.AmmutSearching);
			Assert.True(Runtime.RunUntil(() => SceneStatesController.Instance.GetState() == "AmmutSearching" && !SceneStatesController.stateLoading, 10));
			AO.Instance.SwitchPlayerControl("Bik");
			// The warp's x and y become x and z: (300, 40) puts Bik at (300, 2, 40), as checked
			// after the load.
			AO.WarpMoveGlobalPlayerCharacter(new Vector2(300f, 40f));
			AO.SetObjectState("Raylan", 3);
			ObjectstatesSETRuralArea.Instance.upgradedGameTron = true;
			GameObject.Find("Lamp").transform.localPosition = new Vector3(1f, 2f, 3f);
			GameObject.Find("Lamp").light.enabled = false;
			GameObject.Find("Lamp").renderer.enabled = false;
			SpriteTranslator sign = GameObject.Find("Sign").GetComponent<SpriteTranslator>();
			sign.SetSprite("signNew");
			sign.scale = new Vector2(2f, 2f);
			sign.collider.enabled = false;
			GameObject.Find("SkyCam").camera.enabled = false;
			GameObject radio = GameObject.Find("Radio");
			radio.audio.pitch = 1.5f;
			radio.audio.loop = true;
			radio.audio.Play();
			radio.animation.Play("RadioDial");
			radio.animation["RadioDial"].speed = 2f;
			Runtime.Run(10);
			// The dial time before saving; the restored dial must be at least this far.
			float dial = radio.animation["RadioDial"].time;
			SaveSystemV1.Instance.MenuSave("Slot");

			// MenuSave("Slot") wrote Slot.sav, which this menu load reads back, reloading the
			// level.
			SaveSystemV1.Instance.Menuload("Slot.sav");
			// saveLoaded drops back to false once the load has finished.
			Assert.True(Runtime.RunUntil(() => !SaveSystemV1.Instance.saveLoaded, 400));

			Assert.Equal("SETRuralArea", Application.loadedLevelName);
			Assert.Equal("AmmutSearching", SceneStatesController.Instance.GetState());
			Assert.Equal("Bik", AO.player.name);
			Assert.Equal("Player", GameObject.Find("Bik").tag);
			Assert.Equal(new Vector3(300f, 2f, 40f), GameObject.Find("Bik").transform.position);
			Assert.Equal(3, AO.GetObjectState("Raylan"));
			Assert.True(ObjectstatesSETRuralArea.Instance.upgradedGameTron);
			Assert.Equal(new Vector3(1f, 2f, 3f), GameObject.Find("Lamp").transform.localPosition);
			Assert.False(GameObject.Find("Lamp").light.enabled);
			Assert.False(GameObject.Find("Lamp").renderer.enabled);
			// Looked up again, since the reload built the level anew through its populate action.
			sign = GameObject.Find("Sign").GetComponent<SpriteTranslator>();
			Assert.Equal("signNew", sign.CurrentSpriteName);
			Assert.Equal(new Vector2(2f, 2f), sign.scale);
			Assert.False(sign.collider.enabled);
			Assert.False(GameObject.Find("SkyCam").camera.enabled);
			radio = GameObject.Find("Radio");
			Assert.True(radio.audio.isPlaying);
			Assert.Equal(1.5f, radio.audio.pitch);
			Assert.True(radio.animation.IsPlaying("RadioDial"));
			Assert.Equal(2f, radio.animation["RadioDial"].speed);
			Assert.True(radio.animation["RadioDial"].time >= dial);
			Assert.Equal("mousePointer", AO.cursor.GetMouseCursor());
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}

	[Fact]
	public void TheBossDeadSequenceEndsInTheRuralAreasFlyAwayWhichTakesTheStoryAboardTheChasedShip()
	{
		List<string> errors = Framework.Errors();
		try
		{
			string state = null;
			// The ship's builder records the scene state name current when it is built, that is,
			// the one the rural area left with.
			Action ship = () => { state = SceneStatesController.currentState; Framework.AutoSaved(); };
			List<string> loaded = Booted(new Dictionary<string, Action> { { "SETRuralArea", RuralArea }, { "Briberio", ship } });
			// The boss room's last sequence ends (SequenceController calls AfterExit once it has run).
			Scene.Add<BossDeadPart2>("Sequences").AfterExit();
			Assert.True(Runtime.RunUntil(() => loaded.Count == 2, 20));

			Assert.Equal(new[] { "SETRuralArea", "Briberio" }, loaded);
			Assert.Equal("BriberioFlyAwayFromCity", state);
			// The rural area's fly-away state moves the ship's story state to being chased into
			// orbit.
			Assert.Equal(G.BriberioState.ChasedFromSETToOrbit, G.Instance.CurrentLateroursState);
			Assert.True(errors.Count == 0, string.Join("\n", errors));
		}
		finally { Framework.Done(); }
	}
}

// LoadAdventureFramework's flag, raised a frame after the level starts, as that script does once its prefabs (here
// Framework.Level's objects) are in.
public class FrameworkLoadedFlag : MonoBehaviour
{
	/// <summary>
	/// Lowered as the level is built, before the one-frame wait in Start raises it.
	/// </summary>
	void Awake()
	{
		LoadAdventureFramework.adventureFrameWorkLoaded = false;
	}

	IEnumerator Start()
	{
		yield return null;
		LoadAdventureFramework.adventureFrameWorkLoaded = true;
	}

	/// <summary>
	/// Lowered when the object goes away with its level, so the next level starts with the flag
	/// down.
	/// </summary>
	void OnDisable()
	{
		LoadAdventureFramework.adventureFrameWorkLoaded = false;
	}
}
