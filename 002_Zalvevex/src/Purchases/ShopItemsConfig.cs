/*
 * Generic asset holding an ordered list of items; the init systems create entities in this order.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Zalvevex.Purchases
{
	[System.Serializable]
	public abstract class ShopItemsConfig<T> : ScriptableObject
	{
		public List<T> items;
	}
}
