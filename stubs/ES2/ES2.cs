// Stand-in for the Easy Save 2 plug-in: saves and loads tagged values ("file.sav?tag=name") in plain text files or PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;
using ES2Internal;

public class ES2Settings
{
	public enum SaveLocation { File, PlayerPrefs }
}

public static class ES2GlobalSettings
{
	// Where relative file names go; absolute paths are always files.
	public static ES2Settings.SaveLocation defaultSaveLocation = ES2Settings.SaveLocation.File;
}

public static class ES2
{
	/// <summary>
	/// This stub stores each value as escaped text in lines of a plain text file or a PlayerPrefs
	/// string, while Easy Save 2 writes its own binary format.
	/// </summary>
	public static void Save<T>(T value, string identifier)
	{
		ES2Store.Put(identifier, new List<string> { ES2Store.ToText(value) });
	}

	public static void Save<T>(List<T> value, string identifier)
	{
		List<string> fields = new List<string>();
		foreach (T item in value)
			fields.Add(ES2Store.ToText(item));
		ES2Store.Put(identifier, fields);
	}

	public static void Save<TKey, TValue>(Dictionary<TKey, TValue> value, string identifier)
	{
		List<string> fields = new List<string>();
		foreach (KeyValuePair<TKey, TValue> pair in value) {
			fields.Add(ES2Store.ToText(pair.Key));
			fields.Add(ES2Store.ToText(pair.Value));
		}
		ES2Store.Put(identifier, fields);
	}

	public static T Load<T>(string identifier)
	{
		List<string> fields = ES2Store.Get(identifier);
		if (fields.Count != 1)
			throw new FormatException("ES2: tag in '" + identifier + "' does not hold a single value.");
		return (T)ES2Store.FromText(fields[0], typeof(T));
	}

	public static List<T> LoadList<T>(string identifier)
	{
		List<T> list = new List<T>();
		foreach (string field in ES2Store.Get(identifier))
			list.Add((T)ES2Store.FromText(field, typeof(T)));
		return list;
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string identifier)
	{
		List<string> fields = ES2Store.Get(identifier);
		Dictionary<TKey, TValue> dict = new Dictionary<TKey, TValue>();
		for (int i = 0; i + 1 < fields.Count; i += 2)
			dict[(TKey)ES2Store.FromText(fields[i], typeof(TKey))] = (TValue)ES2Store.FromText(fields[i + 1], typeof(TValue));
		return dict;
	}

	public static bool Exists(string identifier)
	{
		string file, tag;
		ES2Store.Split(identifier, out file, out tag);
		Dictionary<string, List<string>> tags = ES2Store.Read(file);
		return tags != null && (tag == null || tags.ContainsKey(tag));
	}

	public static void Delete(string identifier)
	{
		string file, tag;
		ES2Store.Split(identifier, out file, out tag);
		if (tag == null) {
			ES2Store.DeleteFile(file);
			return;
		}
		Dictionary<string, List<string>> tags = ES2Store.Read(file);
		if (tags != null && tags.Remove(tag))
			ES2Store.Write(file, tags);
	}
}
