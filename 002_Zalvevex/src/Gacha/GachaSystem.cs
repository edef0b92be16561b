using System.Collections.Generic;
using Entitas;
using Zalvevex.Inventory.Skins;
using Zalvevex.Purchases;
using Zenject;

namespace Zalvevex.Gacha
{
    /// <summary>
    /// A draw request unlocks a random skin, and the reward is shown by the gacha reward views.
    /// The ui ShowGachaWindow flag buys one draw.
    /// </summary>
    public class GachaSystem : InjectableFeature
    {
        public GachaSystem(Contexts contexts)
        {
            Add(new BuyGachaDrawSystem(contexts));
            Add(new GachaDrawSystem(contexts));
            Add(new ShowGachaRewardSystem(contexts));
        }
    }

    /// <summary>
    /// Buys the gacha shop item when the ui asks for the gacha window; paying grants the draw.
    /// </summary>
    public class BuyGachaDrawSystem : ReactiveSystem<UiEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly PurchasesService _purchasesService;
        [Inject] private readonly GachaConfig _gachaConfig;

        public BuyGachaDrawSystem(Contexts contexts) : base(contexts.ui)
        {
            _contexts = contexts;
        }

        protected override ICollector<UiEntity> GetTrigger(IContext<UiEntity> context)
        {
            return context.CreateCollector(UiMatcher.ShowGachaWindow);
        }

        protected override bool Filter(UiEntity entity)
        {
            return entity.isShowGachaWindow;
        }

        protected override void Execute(List<UiEntity> entities)
        {
            _contexts.ui.isShowGachaWindow = false;
            _purchasesService.TryToPurchaseItem(_gachaConfig.gachaShopItem, null, null);
        }
    }

    /// <summary>
    /// Each draw request unlocks a random skin (or adds experience to an owned one) and leaves a
    /// GachaReward entity.
    /// </summary>
    public class GachaDrawSystem : ReactiveSystem<RequestsEntity>
    {
        private readonly Contexts _contexts;
        [Inject] private readonly SkinsService _skinsService;

        public GachaDrawSystem(Contexts contexts) : base(contexts.requests)
        {
            _contexts = contexts;
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.GachaDrawRequested);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.isGachaDrawRequested;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var request in entities)
            {
                bool isNew;
                var skin = _skinsService.UnlockRandomSkin(out isNew);
                _contexts.meta.CreateEntity().AddGachaReward(skin, isNew);
                request.flagDestroy = true;
            }
        }
    }

    /// <summary>
    /// Hands each reward to every gacha reward view once its skin is unlocked (the unlock request is
    /// served a frame after the draw), then destroys the reward entity.
    /// </summary>
    public class ShowGachaRewardSystem : IExecuteSystem
    {
        private readonly IGroup<MetaEntity> _rewards;
        private readonly IGroup<UiEntity> _views;
        [Inject] private readonly SkinsService _skinsService;

        public ShowGachaRewardSystem(Contexts contexts)
        {
            _rewards = contexts.meta.GetGroup(MetaMatcher.GachaReward);
            _views = contexts.ui.GetGroup(UiMatcher.GachaRewardView);
        }

        public void Execute()
        {
            foreach (var entity in _rewards.GetEntities())
            {
                if (!_skinsService.IsUnlocked(entity.gachaReward.skin))
                {
                    continue;
                }

                foreach (var view in _views.GetEntities())
                {
                    view.gachaRewardView.instance.ShowSkinReward(entity.gachaReward.skin, entity.gachaReward.isNew);
                }

                entity.Destroy();
            }
        }
    }
}
