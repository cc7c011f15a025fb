// Stand-in for the ex2D plug-in: the asset types (atlas, bitmap font, border, animation clip) as plain data that the scene sets.
using System;
using System.Collections.Generic;
using UnityEngine;

public class exAtlas : ScriptableObject
{
	[Serializable]
	public class Element
	{
		public string name;
	}

	public Element[] elements = new Element[0];

	// -1 when no element has that name.
	public int GetIndexByName(string name)
	{
		for (int i = 0; i < elements.Length; i++) {
			if (elements[i] != null && elements[i].name == name) {
				return i;
			}
		}
		return -1;
	}
}

// Monospaced metrics, in world units, used to size exSpriteFont text.
public class exBitmapFont : ScriptableObject
{
	public float charWidth = 8f;
	public float lineHeight = 16f;
}

public class exGUIBorder : ScriptableObject
{
}

// A clip is its frames (a sprite of an atlas shown for a length of seconds); its name is the asset name.
public class exSpriteAnimClip : ScriptableObject
{
	[Serializable]
	public class FrameInfo
	{
		public exAtlas atlas;
		public int index;
		public float length = 0.1f;
	}

	public WrapMode wrapMode = WrapMode.Once;
	public List<FrameInfo> frameInfos = new List<FrameInfo>();

	public float length {
		get {
			float sum = 0f;
			foreach (FrameInfo f in frameInfos) {
				sum += f.length;
			}
			return sum;
		}
	}

	// Start time of a frame (clamped to the frames there are).
	public float FrameTime(int frame)
	{
		float t = 0f;
		for (int i = 0; i < frame && i < frameInfos.Count; i++) {
			t += frameInfos[i].length;
		}
		return t;
	}

	// The frame shown at a time; the last one at or past the end.
	public int FrameAt(float time)
	{
		float t = 0f;
		for (int i = 0; i < frameInfos.Count; i++) {
			t += frameInfos[i].length;
			if (time < t) {
				return i;
			}
		}
		return frameInfos.Count - 1;
	}
}
