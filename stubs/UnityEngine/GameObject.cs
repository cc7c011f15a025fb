// Stand-in for the Unity engine: GameObject (components, active state, tags, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool live, keepOnLoad;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			comps.Add(t);
			if (addToScene) Runtime.AddToScene(this);
		}

		public Transform transform { get { return (Transform)comps[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is taken as a tag in this stub, unlike Unity, which throws for a tag not
		/// defined in the tag manager.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		/// <summary>
		/// Any int is kept as a layer here, whereas Unity rejects a layer outside 0 to 31 with an
		/// error.
		/// </summary>
		public int layer { get; set; }

		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			if (activeSelf != value) Runtime.ChangeActivity(this, () => activeSelf = value);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Finds an active object by name, or by a path "a/b" (a leading '/' anchors it at a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in Runtime.gameObjects)
			{
				if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parentT;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!name.StartsWith("/") || t.parentT == null)) return g;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag just matches nothing here, giving an empty array (and null from
			// FindGameObjectWithTag), whereas Unity throws for a tag not defined in the tag
			// manager.
			return Runtime.gameObjects.FindAll(g => g.tagName == tag && g.activeInHierarchy).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Runtime.FindType(className);
			if (t != null) return AddComponent(t);
			Debug.LogError("AddComponent: class '" + className + "' not found");
			return null;
		}
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			SerializedDefaults(c);
			comps.Add(c);
			Runtime.Attach(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in comps) if (c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type type) { return comps.Find(c => type.IsInstanceOfType(c)); }
		public Component GetComponent(string className) { return comps.Find(c => c.GetType().Name == className); }
		public Component[] GetComponents(Type type) { return comps.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>()
		{
			List<T> l = new List<T>();
			foreach (Component c in comps) if (c is T) l.Add((T)(object)c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> l = new List<T>();
			foreach (GameObject g in Runtime.Tree(this))
				if (includeInactive || g.activeInHierarchy) l.AddRange(g.GetComponents<T>());
			return l.ToArray();
		}

		public void SendMessage(string methodName) { Message(methodName, null, false, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, object value) { Message(methodName, value, true, SendMessageOptions.RequireReceiver, 0); }
		public void SendMessage(string methodName, SendMessageOptions options) { Message(methodName, null, false, options, 0); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Message(methodName, value, true, options, 0); }
		public void BroadcastMessage(string methodName) { Message(methodName, null, false, SendMessageOptions.RequireReceiver, 1); }
		public void BroadcastMessage(string methodName, object value) { Message(methodName, value, true, SendMessageOptions.RequireReceiver, 1); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Message(methodName, null, false, options, 1); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Message(methodName, value, true, options, 1); }
		public void SendMessageUpwards(string methodName) { Message(methodName, null, false, SendMessageOptions.RequireReceiver, 2); }
		public void SendMessageUpwards(string methodName, object value) { Message(methodName, value, true, SendMessageOptions.RequireReceiver, 2); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { Message(methodName, null, false, options, 2); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { Message(methodName, value, true, options, 2); }

		// mode: 0 this object, 1 this object and its children, 2 this object and its parents.
		void Message(string method, object value, bool hasValue, SendMessageOptions options, int mode)
		{
			bool received = false;
			if (mode == 1)
				foreach (GameObject g in Runtime.Tree(this)) received |= Runtime.Send(g, method, value, hasValue);
			else
				for (Transform t = transform; t != null; t = mode == 2 ? t.parentT : null) received |= Runtime.Send(t.gameObject, method, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}
	}
}
