// Stand-in for the Unity engine: Object, the base of everything the engine owns (fake null, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public string name
		{
			get { Component c = this as Component; return c != null && c.go != null ? c.go.name : objName; }
			set { Component c = this as Component; if (c != null && c.go != null) c.go.name = value; else objName = value ?? ""; }
		}

		public HideFlags hideFlags { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return id; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Destruction happens at the end of the frame (or t seconds later), as in Unity.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Runtime.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Runtime.time + t));
		}
		public static void DestroyImmediate(Object obj) { Runtime.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			Component c = obj as Component;
			GameObject g = c != null ? c.gameObject : obj as GameObject;
			// This stub marks any GameObject, even a child, whereas Unity applies
			// DontDestroyOnLoad only to root GameObjects and warns for others.
			if (g != null) g.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Runtime.gameObjects)
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? pos, Quaternion rot)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = comp != null ? comp.gameObject : original as GameObject;
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.destroyed = false; copy.id = ++nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CloneTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localScale = src.transform.localScale;
			root.transform.position = pos ?? src.transform.position;
			root.transform.rotation = pos.HasValue ? rot : src.transform.rotation;
			foreach (KeyValuePair<object, object> p in map)
			{
				Component from = p.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, p.Value, from.GetType(), map);
			}
			Runtime.AddToScene(root);
			return comp != null ? (Object)map[comp] : root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name, false);
			g.tag = src.tag; g.layer = src.layer; g.activeSelf = src.activeSelf; g.hideFlags = src.hideFlags;
			map[src] = g;
			Transform st = src.transform, t = g.transform;
			map[st] = t;
			t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				Behaviour b = c as Behaviour;
				if (b != null) ((Behaviour)n).on = b.on;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in st.children) CloneTree(ch.gameObject, t, map);
			return g;
		}

		// Copies what Unity would serialize: for engine components every field, for scripts the public or
		// [SerializeField] fields of serializable types (to a depth of 7, as Unity does).
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth = 0)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
			}
		}

		static bool Serialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType);
		}

		// A script's serialized string fields start as "", never null, as Unity's serializer leaves them.
		internal static void SerializedDefaults(Component c)
		{
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.FieldType == typeof(string) && Serialized(f) && f.GetValue(c) == null) f.SetValue(c, "");
		}

		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			// This stub accepts nested containers such as List<List<int>> or List<int>[], though
			// Unity's serializer skips fields of those types.
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly) return t.IsValueType;
			return t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract;
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			Type t = v.GetType();
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (t.IsArray)
			{
				Array a = (Array)v, b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return b;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map, depth));
				return l;
			}
			if (t.IsEnum || t.Assembly == typeof(object).Assembly || t.Assembly == typeof(Object).Assembly) return v;
			if (depth >= 7) return null;
			object copy = t.IsValueType ? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
			CopyFields(v, copy, t, map, depth + 1);
			return copy;
		}
	}
}
