using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex
{
	/// <summary>
	/// Moves the game to a state. The meta GameState keeps the state left as previous; the first
	/// state set is its own previous.
	/// </summary>
	public class GameStateService
	{
		[Inject] private readonly Contexts _contexts;

		public void SetState(GameState state)
		{
			var entity = _contexts.meta.gameStateEntity;
			if (entity == null)
			{
				_contexts.meta.CreateEntity().AddGameState(state, state);
			}
			else
			{
				entity.ReplaceGameState(entity.gameState.current, state);
			}
		}
	}

	/// <summary>
	/// Starts the game in the main menu and tells the game-state listeners of every change.
	/// </summary>
	public class GameStateSystem : InjectableFeature
	{
		public GameStateSystem(Contexts contexts) : base("GameStateSystem")
		{
			Add(new InitGameStateSystem());
			Add(new NotifyGameStateListenersSystem(contexts));
		}
	}

	public class InitGameStateSystem : IInitializeSystem
	{
		[Inject] private readonly GameStateService _gameStateService;

		public void Initialize()
		{
			_gameStateService.SetState(GameState.MainMenu);
		}
	}

	public class NotifyGameStateListenersSystem : ReactiveSystem<MetaEntity>
	{
		private readonly IGroup<MetaEntity> _listeners;

		public NotifyGameStateListenersSystem(Contexts contexts) : base(contexts.meta)
		{
			_listeners = contexts.meta.GetGroup(MetaMatcher.GameStateListener);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.GameState);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasGameState;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			var state = entities[0].gameState;
			foreach (var listener in _listeners.GetEntities())
			{
				listener.gameStateListener.listener.StateChanged(state.previous, state.current);
			}
		}
	}
}
