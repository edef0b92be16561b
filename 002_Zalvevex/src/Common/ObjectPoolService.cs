using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
	/// <summary>
	/// Reuses copies of prefabs. Copies are made through the container, so their behaviours are
	/// injected; a copy given back is deactivated and kept for the next Create of its prefab.
	/// </summary>
	public class ObjectPoolService
	{
		[Inject] private readonly DiContainer _container;

		private readonly Dictionary<GameObject, Stack<GameObject>> _free = new Dictionary<GameObject, Stack<GameObject>>();
		private readonly Dictionary<GameObject, GameObject> _prefabOf = new Dictionary<GameObject, GameObject>();

		/// <summary>
		/// An active copy of the prefab, at the root of the scene.
		/// </summary>
		public GameObject Create(GameObject prefab)
		{
			var free = FreeCopies(prefab);
			GameObject copy = null;
			// Copies destroyed by someone else while in the pool are skipped.
			while (copy == null && free.Count > 0)
			{
				copy = free.Pop();
			}

			if (copy == null)
			{
				copy = Instantiate(prefab);
			}

			copy.transform.SetParent(null, false);
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Gives a copy back to the pool; an object the pool did not make is destroyed.
		/// </summary>
		public void Destroy(GameObject copy)
		{
			GameObject prefab;
			if (!_prefabOf.TryGetValue(copy, out prefab))
			{
				Object.Destroy(copy);
				return;
			}

			copy.SetActive(false);
			copy.transform.SetParent(null, false);
			FreeCopies(prefab).Push(copy);
		}

		/// <summary>
		/// Makes copies until the pool holds count free copies of the prefab.
		/// </summary>
		public void Prewarm(GameObject prefab, int count)
		{
			var free = FreeCopies(prefab);
			while (free.Count < count)
			{
				var copy = Instantiate(prefab);
				copy.SetActive(false);
				free.Push(copy);
			}
		}

		public void Prewarm(PrewarmConfig config)
		{
			foreach (var item in config.list)
			{
				Prewarm(item.prefab, item.count);
			}
		}

		private GameObject Instantiate(GameObject prefab)
		{
			var copy = _container.InstantiatePrefab(prefab);
			_prefabOf[copy] = prefab;
			return copy;
		}

		private Stack<GameObject> FreeCopies(GameObject prefab)
		{
			Stack<GameObject> free;
			if (!_free.TryGetValue(prefab, out free))
			{
				free = new Stack<GameObject>();
				_free[prefab] = free;
			}

			return free;
		}
	}
}
