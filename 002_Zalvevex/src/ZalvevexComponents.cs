/*
 * Entitas components used across the game, assigned by attribute to the Meta, Core, Tiles, Ui and
 * Requests contexts, together with listener interfaces. Components marked Unique, such as game
 * state, player and save request, are meant to sit on one entity per context. UniquePrefix("flag")
 * renames the flag accessor of an empty marker, giving flagDestroy where ShowGachaWindow gives
 * isShowGachaWindow. Two of the listener components hold objects of the interfaces declared at the
 * end.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Zalvevex.Common;

namespace Zalvevex
{
    [Meta]
    public class AdEndDataComponent : IComponent
    {
        public string id;
        public AdProvider.AdType type;
        public AdProvider.AdStatus status;
        public string placement;
        public float duration;
    }

    [Meta]
    public class AdReadyComponent : IComponent
    {
        public AdProvider.AdType adType;
    }

    [Meta]
    public class AdStartComponent : IComponent
    {
        public AdProvider.AdType adType;
    }

    [Core]
    public class CleanedOnTileDestroyedComponent : IComponent
    {
    }

    [Meta, UniquePrefix("flag")]
    public class CloudSaveSyncCompletedComponent : IComponent
    {
    }

    /// <summary>
    /// Only DestroyComponent spans four contexts, so one destroy flag applies to Core, Meta, Tiles
    /// and Requests entities alike.
    /// </summary>
    [Core, Meta, Tiles, Requests, UniquePrefix("flag")]
    public class DestroyComponent : IComponent
    {
    }

    [Meta]
    public class FirstSessionComponent : IComponent
    {
    }

    /// <summary>
    /// Storing previous beside current lets a change be judged by the state it came from as well as
    /// the one it enters.
    /// </summary>
    [Meta, Unique]
    public class GameStateComponent : IComponent
    {
        public GameState previous;
        public GameState current;
    }

    [Meta]
    public class GameStateListenerComponent : IComponent
    {
        public IGameStateListener listener;
    }

    [Ui]
    public class NotificationQuestionComponent : IComponent
    {
    }

    [Meta]
    public class NotificationRegisterComponent : IComponent
    {
    }

    [Meta]
    public class NotificationStateComponent : IComponent
    {
        public bool notificationsEnabled;
    }

    [Meta]
    public class NotificationStateListenerComponent : IComponent
    {
        public INotificationStateListener listener;
    }

    [Core, Unique]
    public class PlayerComponent : IComponent
    {
    }

    [Meta, Unique, UniquePrefix("flag")]
    public class SaveRequestComponent : IComponent
    {
    }

    [Meta]
    public class StoregeReloadListenerComponent : IComponent
    {
        public IStorageReloadListener listener;
    }

    public interface INotificationStateListener
    {
    }

    public interface IStorageReloadListener
    {
    }

    public interface IPlayerTileCoordsListener
    {
        void OnPlayerTileCoordsChanged(int x, int y);
    }
}
