// Stand-in for the Unity engine: Camera, with real orthographic and perspective screen/world maths (it looks along its +z).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		/// <summary>
		/// aspect here is the screen's width over height and has no setter; Unity's Camera.aspect
		/// can be set, and otherwise follows the camera's own pixel rect.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Runtime.gameObjects)
				{
					if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// Half the view's height at distance z in front of the camera.
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			if (h == 0f) h = 1e-6f;
			return new Vector3(local.x / (h * aspect) * 0.5f + 0.5f, local.y / h * 0.5f + 0.5f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 origin = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
		}
	}
}
