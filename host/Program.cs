using System;
using System.IO;
using UnityEngine;

// The start: plays Unity's part for the game's scripts. It sets up the engine stand-in, puts into each
// scene the objects that the scripts running there look up (the scenes themselves are not in the repo),
// runs the player loop and prints the log, until the game quits or the given number of frames has run.
public static class Program
{
	// The build's levels, the boot scene first.
	public static readonly string[] Levels = { "XMLSetupScene", "LoadingScreen", "Bik_MainMenu", "AbductionRoom",
		"AbductionRoomInteractive", "Briberio", "asteroids", "UFOInternal", "AsteroidTest", "CampScene", "BasteFarm",
		"BasteOrbitingStation", "SETRuralArea", "SETCityOne", "SETCityTwo", "SceneTemplate", "Opening Menu" };
	// The project's script execution order: the sprite translators wake before the scripts that use them.
	static readonly string[] RunFirst = { "SpriteTranslator", "SpriteFontTranslator", "SpriteBorderTranslator",
		"SpriteClippingTranslator", "SpriteAnimationTranslator" };

	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 300;
		string saveFolder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "game-save");
		Boot(saveFolder);
		for (int i = 0; i < frames && !Runtime.QuitRequested; i++)
			Runtime.Step();
		Console.WriteLine("Stopped after frame " + Time.frameCount + " in level " + Application.loadedLevelName);
		return 0;
	}

	/// <summary>Sets up the stand-in and loads the boot scene, as the engine does when the game starts.</summary>
	public static void Boot(string saveFolder)
	{
		Runtime.Reset();
		Directory.CreateDirectory(saveFolder);
		Runtime.PersistentDataPath = saveFolder;
		ProjectSettings();
		Runtime.LevelLoader = PopulateLevel;
		Application.LoadLevel(Levels[0]);
	}

	/// <summary>The build's level list and the script execution order, as the project's settings give them.</summary>
	public static void ProjectSettings()
	{
		Runtime.Levels.Clear();
		Runtime.Levels.AddRange(Levels);
		foreach (string script in RunFirst)
			Runtime.ExecutionOrder[script] = -100;
	}

	/// <summary>The objects a level holds that the scripts running there look up.</summary>
	static void PopulateLevel(string level)
	{
		Console.WriteLine("Level loaded: " + level);
		if (level == "XMLSetupScene")
		{
			GameObject save = new GameObject("SaveSystem");
			save.AddComponent<SaveSystemV1>();
			save.AddComponent<GenericSaveController>();
			new GameObject("Global Variable Holder").AddComponent<GlobalVariablesHolder>();
			new GameObject("XMLSetupSceneLoad").AddComponent<XMLSetupSceneLoad>();
		}
		if (level != "LoadingScreen")
			new GameObject("AutoSaved").AddComponent<exSpriteFont>().enabled = false;
	}
}
