/*
 * Exposes one inspector-assigned ShopItem reference and defines no behaviour of its own.
 */
using Zalvevex.Purchases;
using UnityEngine;

namespace Zalvevex.GameOverNotifications.UI
{
	public class GameOverShopItemNotificationBehaviour : MonoBehaviour
	{
		public ShopItem shopItem;
	}
}
