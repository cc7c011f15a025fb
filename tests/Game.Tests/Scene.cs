using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the scene's part for the tests: a fresh engine stand-in with its own save folder, and the named
// objects and components that the level and its prefabs would hold.
static class Scene
{
	/// <summary>Resets the engine and points its persistent data at a new empty folder, which it returns.</summary>
	public static string Fresh()
	{
		Runtime.Reset();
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
