/*
 * Gacha components: a draw request, a ready flag and reward entities in meta, ui holders for the
 * ready and reward views, and a state enum. GachaDrawSystem creates GachaReward entities, and
 * ShowGachaRewardSystem passes each one's skin and isNew flag to IGachaRewardView.ShowSkinReward.
 */
using Entitas;

namespace Zalvevex.Gacha
{
    [Requests]
    public class GachaDrawRequestedComponent : IComponent
    {
    }

    [Meta]
    public class GachaReadyComponent : IComponent
    {
    }

    [Ui]
    public class GachaReadyViewComponent : IComponent
    {
        public IGachaReadyView instance;
    }

    [Meta]
    public class GachaRewardComponent : IComponent
    {
        public PlayerSkin skin;
        public bool isNew;
    }

    [Ui]
    public class GachaRewardViewComponent : IComponent
    {
        public IGachaRewardView instance;
    }

    [Meta]
    public class GachaStateComponent : IComponent
    {
        public GachaState value;
    }

    public interface IGachaReadyView
    {
    }

    public interface IGachaRewardView
    {
        void ShowSkinReward(PlayerSkin skin, bool isNew);
    }

    public enum GachaState
    {
    }
}
