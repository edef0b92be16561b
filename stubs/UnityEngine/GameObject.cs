// Stand-in for UnityEngine's GameObject (Unity is not served by a registry here): components, activation, find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool _activeSelf;
		private bool _dying;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool active)
		{
			this.name = name;
			_activeSelf = active;
			live.Add(this);
			AddComponentRaw(typeof(Transform));
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool CompareTag(string t) { return tag == t; }

		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && !_dying && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			HierarchyActiveChanged(was);
		}

		internal void HierarchyActiveChanged(bool was)
		{
			bool now = activeInHierarchy;
			if (was != now) Propagate(this, now);
		}

		// Awake (once) and OnEnable, or OnDisable, down the part of the tree whose active state changed.
		private static void Propagate(GameObject go, bool active)
		{
			foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed || go.activeInHierarchy != active) continue;
				if (active) mb.Activated(); else mb.Deactivated();
			}
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.activeSelf && !child.destroyed) Propagate(child.gameObject, active);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && GetComponent(t) == null) AddComponent(t);
			var c = AddComponentRaw(type);
			var mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy) mb.Activated();
			return c;
		}

		// Makes the component without lifecycle calls; a RectTransform takes the Transform's place.
		internal Component AddComponentRaw(Type type)
		{
			var c = Component.Create(type, this);
			// Any Transform type replaces the existing one here, even a plain Transform, whereas
			// Unity adds no second Transform to an object that already has one.
			if (c is Transform && components.Count > 0)
			{
				var old = transform;
				((Transform)c).TakePlaceOf(old);
				components[0] = c;
				old.destroyed = true;
			}
			else components.Add(c);
			var mb = c as MonoBehaviour;
			if (mb != null) PlayerLoop.behaviours.Add(mb);
			return c;
		}

		// Calls the method of that name that takes the value on each enabled MonoBehaviour of the object (as physics
		// calls OnTriggerEnter).
		public void SendMessage(string methodName, object value)
		{
			foreach (var mb in GetComponents<MonoBehaviour>())
				if (mb.isActiveAndEnabled) MonoBehaviour.SendMessageTo(mb, methodName, value);
		}

		public T GetComponent<T>() { foreach (var c in components) if (c is T) return (T)(object)c; return default(T); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return InChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return InChildren<T>(includeInactive).ToArray(); }
		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy)
				{
					var c = t.gameObject.GetComponent<T>();
					if (c != null) return c;
				}
			return default(T);
		}

		private IEnumerable<T> InChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (var c in components.OfType<T>()) yield return c;
			foreach (var child in transform.children.ToList())
				foreach (var c in child.gameObject.InChildren<T>(includeInactive)) yield return c;
		}

		// "a/b/c" starts at a root object; a plain name matches any active object.
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (var root in live.Where(g => g.transform.parent == null && g.name == parts[0]))
				{
					var t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }

		internal override void DestroyNow()
		{
			if (destroyed || _dying) return;
			bool was = activeInHierarchy;
			_dying = true;
			if (was) Propagate(this, false);
			var t = transform;
			if (t.parent != null) t.parent.children.Remove(t);
			DestroyTree(this);
		}

		private static void DestroyTree(GameObject go)
		{
			foreach (var c in go.components.ToList()) c.DestroyComponent();
			go.destroyed = true;
			live.Remove(go);
			foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObject);
		}
	}
}
