/*
 * Keeps the round counters in the meta context and resets the per-round stats on entering
 * Gameplay. Storage holds only the overall finished count, while the session count restarts at
 * zero on every launch. The round number is derived from the finished count plus one, so it must
 * be read only after the initializer has run.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Round
{
	/// <summary>
	/// Counts the rounds: the count of finished rounds is loaded at start, each Gameplay starts a new round
	/// entity with empty stats, and each GameOver counts the round as finished and saves the count.
	/// </summary>
	public class RoundSystem : InjectableFeature
	{
		public RoundSystem(Contexts contexts) : base("Round")
		{
			Add(new InitRoundsFinishedSystem(contexts));
			Add(new StartRoundSystem(contexts));
			Add(new FinishRoundSystem(contexts));
		}
	}

	public class InitRoundsFinishedSystem : IInitializeSystem
	{
		public const string Key = "tbs.meta.roundsFinished";

		private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storageService;

		public InitRoundsFinishedSystem(Contexts contexts)
		{
			_contexts = contexts;
		}

		public void Initialize()
		{
			_contexts.meta.CreateEntity().AddRoundsFinished(_storageService.GetInt(Key));
			_contexts.meta.CreateEntity().AddThisSessionRounsFinished(0);
		}
	}

	public class StartRoundSystem : EnterGameStateSystem
	{
		public StartRoundSystem(Contexts contexts) : base(contexts, GameState.Gameplay)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			// Reuses the unique round entity when it exists, so the previous round's stats are
			// overwritten and no second entity is created.
			var round = _contexts.meta.roundEntity ?? _contexts.meta.CreateEntity();
			// Example: with 4 rounds finished, the new round is number 5. The finished count
			// itself only grows at GameOver.
			round.ReplaceRound(_contexts.meta.roundsFinished.value + 1);
			round.ReplaceDistance(0f);
			round.ReplaceTime(0f);
			round.ReplaceCurrencyCollected(0);
			round.ReplaceExpGained(0, 0);
			// The player's level restarts at zero each round, wrapped in a SecureInt.
			_contexts.core.playerEntity.ReplaceLevel(new SecureInt(0));
		}
	}

	public class FinishRoundSystem : EnterGameStateSystem
	{
		[Inject] private readonly IStorageService _storageService;

		public FinishRoundSystem(Contexts contexts) : base(contexts, GameState.GameOver)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			// One value updates both the component and storage, so the two stay equal.
			var finished = _contexts.meta.roundsFinished.value + 1;
			_contexts.meta.roundsFinishedEntity.ReplaceRoundsFinished(finished);
			// Only the overall count is stored; the session count is kept in memory alone.
			_contexts.meta.thisSessionRounsFinishedEntity.ReplaceThisSessionRounsFinished(_contexts.meta.thisSessionRounsFinished.value + 1);
			_storageService.SetInt(InitRoundsFinishedSystem.Key, finished);
			_contexts.meta.flagSaveRequest = true;
		}
	}
}
