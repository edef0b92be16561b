/*
 * Abstract base for purchasable ScriptableObject assets, each made of a price, the inventory item
 * it grants, and a content type that is reported to treasure data. Subclasses decide how the item
 * is granted, when it is available and what text it shows.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Inventory;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
	public abstract class ShopItem : ScriptableObject
	{
		/// <summary>
		/// These are filled through Zenject queued injection, because assets are not built through
		/// a constructor.
		/// </summary>
		[Inject] protected readonly Contexts _contexts;
		[Inject] protected readonly LocalizationService _localizationService;

		public Price price;
		public Item item;
		public ContentType type;


		public abstract void Receive();
		public abstract bool IsAvailable();

		public abstract string GetLocalizedName();
		public abstract string GetDescription();


		public virtual void Pay(Action succesCallback, Action failedCallback)
		{
			// Default payment; subclasses can override it to add checks before calling TryToPay.
			price.TryToPay(succesCallback, failedCallback);
		}

		public enum ContentType
		{
			SC,
			chest,
			initialOffer,
			ring,
			skin
		}
	}
}
