using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Zalvevex.Purchases;
using Zenject;

namespace Zalvevex.DailyOffer
{
	public class DailyOfferSystem : InjectableFeature
	{
		public DailyOfferSystem(Contexts contexts)
		{
			Add(new PickDailyOffersSystem(contexts));
			Add(new NotifyDailyOfferPanelsSystem(contexts));
		}
	}

	/// <summary>
	/// Picks the day's skin offers from the shop items at start and again when the day changes.
	/// The day seeds the pick, so every start on the same day offers the same skins.
	/// </summary>
	public class PickDailyOffersSystem : IInitializeSystem, IExecuteSystem
	{
		private const int OffersPerDay = 3;

		[Inject] private readonly PurchasesConfig _purchasesConfig;

		private readonly Contexts _contexts;
		private DateTime _day;

		public PickDailyOffersSystem(Contexts contexts)
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			Pick(UnbiasedTime.Instance.Now().Date);
		}

		public void Execute()
		{
			var today = UnbiasedTime.Instance.Now().Date;
			if (today != _day)
			{
				Pick(today);
			}
		}

		private void Pick(DateTime day)
		{
			_day = day;
			var random = new Random(day.Year * 1000 + day.DayOfYear);
			var offers = _purchasesConfig.shopItems
				.OfType<SkinShopItem>()
				.OrderBy(item => random.Next())
				.Take(OffersPerDay)
				.Cast<ShopItem>()
				.ToList();

			if (_contexts.meta.hasCurrentDailyOffer)
				_contexts.meta.currentDailyOfferEntity.ReplaceCurrentDailyOffer(offers);
			else
				_contexts.meta.CreateEntity().AddCurrentDailyOffer(offers);
		}
	}

	/// <summary>
	/// Hands every new set of offers to the registered offer panels.
	/// </summary>
	public class NotifyDailyOfferPanelsSystem : ReactiveSystem<MetaEntity>
	{
		private readonly IGroup<UiEntity> _panels;

		public NotifyDailyOfferPanelsSystem(Contexts contexts) : base(contexts.meta)
		{
			_panels = contexts.ui.GetGroup(UiMatcher.DailyOfferPanel);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.CurrentDailyOffer);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasCurrentDailyOffer;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			foreach (var panel in _panels.GetEntities())
			{
				panel.dailyOfferPanel.instance.DailyOffersChanged(entities[0].currentDailyOffer.offers);
			}
		}
	}
}
