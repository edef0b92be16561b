using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	/// <summary>
	/// Remembers the component of a type found on an object, so repeated look-ups (every frame, for
	/// many objects) search once. Works for interfaces too.
	/// </summary>
	public class ComponentCache
	{
		private readonly Dictionary<GameObject, Dictionary<Type, object>> _cache = new Dictionary<GameObject, Dictionary<Type, object>>();

		public T GetComponent<T>(GameObject gameObject)
		{
			Dictionary<Type, object> components;
			if (!_cache.TryGetValue(gameObject, out components))
			{
				components = new Dictionary<Type, object>();
				_cache[gameObject] = components;
			}

			object component;
			// A destroyed component is looked up again.
			if (!components.TryGetValue(typeof(T), out component) || component as UnityEngine.Object == null)
			{
				component = gameObject.GetComponent<T>();
				components[typeof(T)] = component;
			}

			return (T)component;
		}
	}
}
