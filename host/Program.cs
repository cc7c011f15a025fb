using System;
using System.IO;
using UnityEngine;

// The start: plays Unity's part for the game's scripts. It sets up the engine stand-in, puts into each
// scene the objects that the scripts running there look up (the scenes themselves are not in the repo),
// runs the player loop and prints the log, until the game quits or the given number of frames has run.
public static class Program
{
	public static readonly string[] Levels = { "XMLSetupScene", "LoadingScreen", "Bik_MainMenu", "Briberio" };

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
		Runtime.Levels.Clear();
		Runtime.Levels.AddRange(Levels);
		Runtime.LevelLoader = PopulateLevel;
		Application.LoadLevel(Levels[0]);
	}

	/// <summary>The objects a level holds that the scripts running there look up.</summary>
	static void PopulateLevel(string level)
	{
		Console.WriteLine("Level loaded: " + level);
		if (level == "XMLSetupScene")
		{
			new GameObject("SaveSystem").AddComponent<SaveSystemV1>();
			new GameObject("XMLSetupSceneLoad").AddComponent<XMLSetupSceneLoad>();
		}
		if (level != "LoadingScreen")
			new GameObject("AutoSaved").AddComponent<exSpriteFont>().enabled = false;
	}
}
