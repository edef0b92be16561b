// Stand-in for UnityEngine's Component and Behaviour (Unity is not served by a registry here).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		private static GameObject s_pending;
		private readonly GameObject _gameObject;

		public Component() { _gameObject = s_pending; }

		internal static Component Create(Type type, GameObject owner)
		{
			var previous = s_pending;
			s_pending = owner;
			try { return (Component)Activator.CreateInstance(type, true); }
			finally { s_pending = previous; }
		}

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public bool CompareTag(string t) { return _gameObject.tag == t; }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			// No RequireComponent check is made here, so a component that another component on the
			// object requires is still removed; Unity refuses to remove such a component.
			DestroyComponent();
			_gameObject.components.Remove(this);
		}

		internal virtual void DestroyComponent() { destroyed = true; }
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value) return;
				enabledField = value;
				EnabledChanged();
			}
		}

		public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }

		internal virtual void EnabledChanged() { }
	}
}
