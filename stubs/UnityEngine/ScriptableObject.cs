// Stand-in for UnityEngine's ScriptableObject (Unity is not served by a registry here).
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		// Awake and OnEnable run as Unity runs them for a new instance.
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			MonoBehaviour.SendMessageTo(so, "Awake");
			MonoBehaviour.SendMessageTo(so, "OnEnable");
			return so;
		}
	}
}
