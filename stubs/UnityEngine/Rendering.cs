// Stand-in for the Unity engine: rendering data holders (Renderer, Material, Shader, textures, meshes, Light) that keep state and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;

		public bool enabled { get; set; } = true;

		// Nothing is drawn, so a renderer counts as seen while it is enabled.
		public bool isVisible { get { return enabled; } }

		// This renderer's own material, made on first use.
		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }

		public void SetFloat(string propertyName, float value) { }
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Texture : Object
	{
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}

		public TextureFormat format { get; private set; }

		// There is no rendered screen to copy from, and no GPU to upload to.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; private set; }

		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(new Bounds(v, Vector3.zero));
			bounds = b;
		}

		// Each vertex gets the normalized sum of the normals of the triangles that use it.
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	public class Light : Behaviour { }
}
