using System;
using Xunit;

namespace Zalvevex.Tests
{
	// The game's start through the host's own scene building, frame by frame.
	[Collection("PlayerLoop")]
	public class StartTests : IDisposable
	{
		private readonly GameSession _game = new GameSession();

		public void Dispose()
		{
			_game.Dispose();
		}

		[Fact]
		public void TheGameBootsAndRunsFrames()
		{
			var booted = false;
			Action onBoot = () => booted = true;
			BootStrapper.BootDone += onBoot;
			try {
				_game.Start();
				_game.Frames(30);

				Assert.True(booted);
				Assert.Same(Contexts.sharedInstance, _game.container.Resolve<Contexts>());
				Assert.Empty(_game.errors);
			} finally {
				BootStrapper.BootDone -= onBoot;
			}
		}
	}
}
