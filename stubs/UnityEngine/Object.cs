// Stand-in for UnityEngine.Object (Unity is not served by a registry here): names, destroy, clone, find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int s_nextId;
		private readonly int _id = ++s_nextId;
		private string _name = "";
		internal bool destroyed;

		public string name
		{
			get { var c = this as Component; return c != null && c.gameObject != null ? c.gameObject.name : _name; }
			set { var c = this as Component; if (c != null && c.gameObject != null) c.gameObject.name = value; else _name = value; }
		}

		public int GetInstanceID() { return _id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return _id; }
		public override bool Equals(object other) { return other is Object ? this == (Object)other : false; }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		// Destroyed at once (Unity waits for the end of the frame); a delay is counted by the player loop.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			if (t > 0f) PlayerLoop.DestroyLater(obj, t);
			else obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		// No scene is ever unloaded here, so every object already outlives its scene.
		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Clone(original, parent, worldPositionStays, null, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, null, true, position, rotation);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, parent, true, position, rotation);
		}

		// Copies a GameObject hierarchy with its components' serialized fields (references into the copied
		// hierarchy point at the copies), then activates it like Unity does: Awake/OnEnable run on the copy.
		private static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			if (original is ScriptableObject)
			{
				var so = ScriptableObject.CreateInstance(original.GetType());
				map[original] = so;
				CopyFields(original, so, map);
				so.name = original.name + "(Clone)";
				return so;
			}
			var src = original as GameObject ?? ((Component)original).gameObject;
			var copy = CloneTree(src, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (parent != null) copy.transform.SetParent(parent, worldStays);
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			copy.SetActive(src.activeSelf);
			return map[original];
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, parent == null ? false : src.activeSelf);
			go.tag = src.tag;
			go.layer = src.layer;
			if (parent != null) go.transform.SetParent(parent, false);
			if (src.transform.GetType() != typeof(Transform)) go.AddComponent(src.transform.GetType());
			go.transform.CopyFrom(src.transform);
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var cc = go.AddComponentRaw(c.GetType());
				var b = c as Behaviour;
				if (b != null) ((Behaviour)cc).enabledField = b.enabledField;
				map[c] = cc;
			}
			for (int i = 0; i < src.transform.childCount; i++)
				CloneTree(src.transform.GetChild(i).gameObject, go.transform, map);
			return go;
		}

		private static readonly Type[] s_bookkeeping = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(object) };

		// The project's fields as Unity serializes them; a stand-in's own state is copied whole.
		private static IEnumerable<FieldInfo> CopiedFields(Type type)
		{
			for (var t = type; t != null && Array.IndexOf(s_bookkeeping, t) < 0; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (t.Assembly == typeof(Object).Assembly || (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))))
						yield return f;
		}

		private static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (var f in CopiedFields(src.GetType()))
			{
				object v;
				if (CopyValue(f.GetValue(src), f.FieldType, map, 0, out v)) f.SetValue(dst, v);
			}
		}

		private static bool CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			// A struct is copied as it stands, so any Object references inside it still point at
			// the originals, whereas Unity remaps them to the copies just as it does in classes.
			if (value == null || type.IsValueType || type == typeof(string)) return true;
			if (value is Delegate) return false;
			var o = value as Object;
			if (o != null) { Object c; if (map.TryGetValue(o, out c)) result = c; return true; }
			if (depth > 10) return false;
			var list = value as IList;
			if (list != null && (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))))
			{
				var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var copy = type.IsArray ? (IList)Array.CreateInstance(elementType, list.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < list.Count; i++)
				{
					object e;
					bool ok = CopyValue(list[i], elementType, map, depth + 1, out e);
					if (type.IsArray) copy[i] = ok ? e : null; else if (ok) copy.Add(e);
				}
				result = copy;
				return true;
			}
			var vt = value.GetType();
			if (!vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(Object).Assembly) return false;
			if (vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return false;
			var inner = Activator.CreateInstance(vt, true);
			foreach (var f in CopiedFields(value.GetType()))
			{
				object v;
				if (CopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out v)) f.SetValue(inner, v);
			}
			result = inner;
			return true;
		}
	}
}
