// Stand-in for the Unity engine: Resources (registered prefabs and Assets/Resources files), TextAsset, PlayerPrefs, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			path = path.Trim('/');
			GameObject prefab;
			if (Runtime.prefabs.TryGetValue(path, out prefab)) return Fit(prefab, type);
			string dir = Folder(Path.GetDirectoryName(path));
			if (dir == null) return null;
			foreach (string f in Directory.GetFiles(dir))
			{
				if (!string.Equals(Path.GetFileNameWithoutExtension(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) continue;
				Object o = Fit(FromFile(f), type);
				if (o != null) return o;
			}
			return null;
		}

		public static Object[] LoadAll(string path, Type type)
		{
			path = path.Trim('/');
			List<Object> found = new List<Object>();
			foreach (KeyValuePair<string, GameObject> p in Runtime.prefabs)
				if (path == "" || p.Key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase))
				{
					Object o = Fit(p.Value, type);
					if (o != null) found.Add(o);
				}
			string dir = Folder(path);
			if (dir != null)
				foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
				{
					Object o = Fit(FromFile(f), type);
					if (o != null) found.Add(o);
				}
			return found.ToArray();
		}

		/// <summary>
		/// Finishes at once and frees nothing, whereas Unity's call unloads assets that are no
		/// longer referenced and completes asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

		static Object Fit(Object o, Type type)
		{
			if (o == null || type.IsInstanceOfType(o)) return o;
			GameObject g = o as GameObject;
			return g != null && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
		}

		// The folder under Assets/Resources, its names matched without regard to case.
		static string Folder(string path)
		{
			string dir = Path.Combine(Runtime.DataPath, "Resources");
			if (!Directory.Exists(dir)) return null;
			foreach (string part in (path ?? "").Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = null;
				foreach (string d in Directory.GetDirectories(dir))
					if (string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase)) next = d;
				if (next == null) return null;
				dir = next;
			}
			return dir;
		}

		// Text files become TextAssets; sounds and images blank placeholders that carry the name.
		static Object FromFile(string file)
		{
			Object o;
			if (cache.TryGetValue(file, out o)) return o;
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".txt": case ".xml": case ".bytes": case ".json": case ".csv": case ".html": case ".htm": case ".yaml":
					o = new TextAsset(File.ReadAllText(file)); break;
				case ".wav": case ".ogg": case ".mp3": case ".aif": case ".aiff":
					o = new AudioClip { length = WavLength(file) }; break;
				case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": case ".gif":
					o = new Texture2D(1, 1, TextureFormat.RGB24, false); break;
				default: return null;
			}
			o.name = name;
			return cache[file] = o;
		}

		// Seconds of sound in a WAV file (its data chunk over the format's bytes per second); 0 for other files.
		static float WavLength(string file)
		{
			byte[] b = File.ReadAllBytes(file);
			if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE") return 0f;
			int byteRate = 0;
			for (int at = 12; at + 8 <= b.Length; at += 8 + BitConverter.ToInt32(b, at + 4) + (BitConverter.ToInt32(b, at + 4) & 1))
			{
				string chunk = Encoding.ASCII.GetString(b, at, 4);
				if (chunk == "fmt " && at + 20 <= b.Length) byteRate = BitConverter.ToInt32(b, at + 16);
				if (chunk == "data") return byteRate > 0 ? BitConverter.ToInt32(b, at + 4) / (float)byteRate : 0f;
			}
			return 0f;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	// Kept in persistentDataPath/playerprefs.txt, one "key<TAB>value" line each, written on every change. Strings
	// only: the Easy Save stand-in is the only caller.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;

		static string FilePath { get { return Path.Combine(Runtime.PersistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (!File.Exists(FilePath)) return prefs;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] f = line.Split('\t');
					if (f.Length == 2) prefs[Regex.Unescape(f[0])] = Regex.Unescape(f[1]);
				}
				return prefs;
			}
		}

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Prefs)
				sb.Append(Esc(p.Key)).Append('\t').Append(Esc(p.Value)).Append('\n');
			Directory.CreateDirectory(Runtime.PersistentDataPath);
			File.WriteAllText(FilePath, sb.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Save(); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
	}

	// file:// URLs read the file at once; there is no network.
	public class WWW
	{
		readonly byte[] data;

		public WWW(string url)
		{
			if (!url.StartsWith("file://")) { error = "no network"; return; }
			string path = Uri.UnescapeDataString(url.Substring(7));
			try { data = File.ReadAllBytes(path); }
			catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
		}

		public string error { get; private set; }
		/// <summary>
		/// Always true here, even for a failed or non-file request; in Unity, isDone stays false
		/// until the download ends.
		/// </summary>
		public bool isDone { get { return true; } }
		public string text
		{
			get { return data == null ? "" : new StreamReader(new MemoryStream(data), Encoding.UTF8, true).ReadToEnd(); }
		}
		/// <summary>
		/// Gives a new blank 1x1 texture on every read, whatever bytes were loaded, whereas Unity
		/// decodes the downloaded image.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(1, 1, TextureFormat.RGB24, false); } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}
