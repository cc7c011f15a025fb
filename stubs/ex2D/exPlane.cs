// Stand-in for the ex2D plug-in: planes, sprites, sprite fonts, borders and clipping keep their state; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class exPlane : MonoBehaviour
{
	public enum Anchor { TopLeft, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BotLeft, BotCenter, BotRight }

	public Anchor anchor = Anchor.MidCenter;
	public Vector2 offset = Vector2.zero;
	public float width;
	public float height;
	public Camera renderCamera;

	// The mesh filter the plug-in keeps next to every plane.
	public MeshFilter meshFilter {
		get {
			MeshFilter filter = GetComponent<MeshFilter>();
			if (filter == null) {
				filter = gameObject.AddComponent<MeshFilter>();
			}
			return filter;
		}
	}

	// Local rect of the plane: the anchor is the origin, then the offset is added.
	public virtual Rect boundingRect {
		get { return AnchoredRect(width, height); }
	}

	protected Rect AnchoredRect(float w, float h)
	{
		string a = anchor.ToString();
		float x = a.EndsWith("Left") ? 0f : a.EndsWith("Right") ? -w : -w / 2f;
		float y = a.StartsWith("Bot") ? 0f : a.StartsWith("Top") ? -h : -h / 2f;
		return new Rect(x + offset.x, y + offset.y, w, h);
	}
}

public class exSpriteBase : exPlane
{
	public Vector2 scale = Vector2.one;
	public Vector2 shear = Vector2.zero;

	public override Rect boundingRect {
		get { return AnchoredRect(width * Mathf.Abs(scale.x), height * Mathf.Abs(scale.y)); }
	}
}

public class exSprite : exSpriteBase
{
	public exAtlas atlas;
	public int index;
	public Color color = Color.white;
	public bool customSize;
	public bool useTextureOffset;

	public void SetSprite(exAtlas atlas, int index, bool useTextureOffset)
	{
		this.atlas = atlas;
		this.index = index;
		this.useTextureOffset = useTextureOffset;
	}

	public exAtlas.Element GetCurrentElement()
	{
		if (atlas == null || index < 0 || index >= atlas.elements.Length) {
			return null;
		}
		return atlas.elements[index];
	}

	public void HFlip()
	{
		scale = new Vector2(-scale.x, scale.y);
	}

	public void VFlip()
	{
		scale = new Vector2(scale.x, -scale.y);
	}
}

public class exSpriteBorder : exSpriteBase
{
	public exGUIBorder guiBorder;
	public exAtlas atlas;
	public int index;

	public void SetBorder(exGUIBorder guiBorder, exAtlas atlas, int index)
	{
		this.guiBorder = guiBorder;
		this.atlas = atlas;
		this.index = index;
	}
}

// Text is laid out in lines of fixed-width characters from fontInfo (default metrics without one).
public class exSpriteFont : exSpriteBase
{
	public exBitmapFont fontInfo;
	public string text = "";
	public Color topColor = Color.white;
	public Color botColor = Color.white;
	public bool useOutline;
	public Color outlineColor = Color.black;

	float CharWidth { get { return (fontInfo != null ? fontInfo.charWidth : 8f) * Mathf.Abs(scale.x); } }
	float LineHeight { get { return (fontInfo != null ? fontInfo.lineHeight : 16f) * Mathf.Abs(scale.y); } }

	public override Rect boundingRect {
		get {
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines) {
				longest = Math.Max(longest, line.Length);
			}
			return AnchoredRect(longest * CharWidth, lines.Length * LineHeight);
		}
	}

	// Local rect of the character at index (past the end: where the next character would go).
	public Rect GetCharRect(int index)
	{
		string s = text ?? "";
		int line = 0;
		int column = 0;
		for (int i = 0; i < index && i < s.Length; i++) {
			if (s[i] == '\n') {
				line++;
				column = 0;
			} else {
				column++;
			}
		}
		Rect box = boundingRect;
		return new Rect(box.xMin + column * CharWidth, box.yMax - (line + 1) * LineHeight, CharWidth, LineHeight);
	}

	// The rect is computed from the text when read, so there is no mesh to rebuild.
	public void ForceUpdateMesh(Mesh mesh)
	{
	}
}

public class exClipping : exPlane
{
	public List<exPlane> planes = new List<exPlane>();

	public void AddPlane(exPlane plane)
	{
		if (!planes.Contains(plane)) {
			planes.Add(plane);
		}
	}

	public void RemovePlane(exPlane plane)
	{
		planes.Remove(plane);
	}

	public void Clear()
	{
		planes.Clear();
	}
}
