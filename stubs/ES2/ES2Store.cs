// Stand-in for the Easy Save 2 plug-in: the file format (one line per tag: tag, then tab-separated values, escaped, invariant culture).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace ES2Internal
{
	internal static class ES2Store
	{
		const string TagMark = "?tag=";
		const string NullField = "\\0";

		internal static void Split(string identifier, out string file, out string tag)
		{
			int at = identifier.IndexOf(TagMark, StringComparison.Ordinal);
			file = at < 0 ? identifier : identifier.Substring(0, at);
			tag = at < 0 ? null : identifier.Substring(at + TagMark.Length);
		}

		internal static void Put(string identifier, List<string> fields)
		{
			string file, tag;
			Split(identifier, out file, out tag);
			if (tag == null)
				throw new ArgumentException("ES2: no ?tag= in '" + identifier + "'.");
			Dictionary<string, List<string>> tags = Read(file) ?? new Dictionary<string, List<string>>();
			tags[tag] = fields;
			Write(file, tags);
		}

		internal static List<string> Get(string identifier)
		{
			string file, tag;
			Split(identifier, out file, out tag);
			Dictionary<string, List<string>> tags = Read(file);
			if (tags == null)
				throw new FileNotFoundException("ES2: file '" + file + "' does not exist.", file);
			List<string> fields;
			if (tag == null || !tags.TryGetValue(tag, out fields))
				throw new KeyNotFoundException("ES2: tag '" + tag + "' not found in '" + file + "'.");
			return fields;
		}

		static bool InPrefs(string file)
		{
			return !Path.IsPathRooted(file) && ES2GlobalSettings.defaultSaveLocation == ES2Settings.SaveLocation.PlayerPrefs;
		}

		static string FilePath(string file)
		{
			return Path.IsPathRooted(file) ? file : Path.Combine(Application.persistentDataPath, file);
		}

		internal static Dictionary<string, List<string>> Read(string file)
		{
			string text;
			if (InPrefs(file)) {
				if (!PlayerPrefs.HasKey(file))
					return null;
				text = PlayerPrefs.GetString(file);
			} else {
				if (!File.Exists(FilePath(file)))
					return null;
				text = File.ReadAllText(FilePath(file));
			}
			Dictionary<string, List<string>> tags = new Dictionary<string, List<string>>();
			foreach (string line in text.Split('\n')) {
				if (line.Length == 0)
					continue;
				string[] parts = line.Split('\t');
				List<string> fields = new List<string>();
				for (int i = 1; i < parts.Length; i++)
					fields.Add(Unescape(parts[i]));
				tags[Unescape(parts[0])] = fields;
			}
			return tags;
		}

		internal static void Write(string file, Dictionary<string, List<string>> tags)
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, List<string>> pair in tags) {
				text.Append(Escape(pair.Key));
				foreach (string field in pair.Value)
					text.Append('\t').Append(Escape(field));
				text.Append('\n');
			}
			if (InPrefs(file)) {
				PlayerPrefs.SetString(file, text.ToString());
				PlayerPrefs.Save();
			} else {
				string path = FilePath(file);
				string dir = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(dir))
					Directory.CreateDirectory(dir);
				File.WriteAllText(path, text.ToString());
			}
		}

		internal static void DeleteFile(string file)
		{
			if (InPrefs(file)) {
				PlayerPrefs.DeleteKey(file);
				PlayerPrefs.Save();
			} else if (File.Exists(FilePath(file))) {
				File.Delete(FilePath(file));
			}
		}

		/// <summary>
		/// This stub can store only Vector2, Vector3 and types that Convert turns to and from
		/// invariant-culture text, whereas Easy Save 2 also saves Unity types such as Color,
		/// Quaternion and Transform.
		/// </summary>
		internal static string ToText(object value)
		{
			if (value == null)
				return null;
			if (value is Vector2) {
				Vector2 v = (Vector2)value;
				return Num(v.x) + "," + Num(v.y);
			}
			if (value is Vector3) {
				Vector3 v = (Vector3)value;
				return Num(v.x) + "," + Num(v.y) + "," + Num(v.z);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		internal static object FromText(string text, Type type)
		{
			if (text == null || type == typeof(string))
				return text;
			if (type == typeof(Vector2) || type == typeof(Vector3)) {
				string[] n = text.Split(',');
				if (type == typeof(Vector2))
					return new Vector2(Parse(n[0]), Parse(n[1]));
				return new Vector3(Parse(n[0]), Parse(n[1]), Parse(n[2]));
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		static string Num(float f)
		{
			return f.ToString("R", CultureInfo.InvariantCulture);
		}

		static float Parse(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		static string Escape(string s)
		{
			if (s == null)
				return NullField;
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			if (s == NullField)
				return null;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
