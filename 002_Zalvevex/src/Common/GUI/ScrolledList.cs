using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common.GUI
{
	/// <summary>
	/// A list view with one pooled element per data item. The element template is elementPrefab,
	/// or else the first element found among the children, which is then hidden.
	/// </summary>
	public abstract class ScrolledList<TData, TElement> : MonoBehaviour where TElement : ScrolledListElement<TData>
	{
		public TElement elementPrefab;
		public Transform content;

		[Inject] private readonly ObjectPoolService _poolService;

		private readonly List<TElement> _elements = new List<TElement>();

		protected virtual void Awake()
		{
			if (content == null)
			{
				content = transform;
			}

			if (elementPrefab == null)
			{
				elementPrefab = GetComponentInChildren<TElement>(true);
				elementPrefab.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Returns the shown elements to the pool, to be reused by the next LoadView.
		/// </summary>
		protected void CacheAndClearPanel()
		{
			foreach (var element in _elements)
			{
				_poolService.Destroy(element.gameObject);
			}

			_elements.Clear();
		}

		protected void LoadView(List<TData> data)
		{
			foreach (var item in data)
			{
				var element = _poolService.Create(elementPrefab.gameObject).GetComponent<TElement>();
				element.SetData(item, content);
				_elements.Add(element);
			}
		}
	}

	public abstract class ScrolledListElement<T> : MonoBehaviour
	{
		public T DataCache { get; protected set; }

		/// <summary>
		/// Keeps the data and moves the element under the given parent.
		/// </summary>
		public virtual void SetData(T data, Transform parentTransform)
		{
			DataCache = data;
			transform.SetParent(parentTransform, false);
		}
	}
}
