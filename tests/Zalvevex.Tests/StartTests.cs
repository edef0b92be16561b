using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Zenject;

namespace Zalvevex.Tests
{
	// The game's start through the host's own scene building, frame by frame.
	[Collection("PlayerLoop")]
	public class StartTests : IDisposable
	{
		private readonly string _data = Path.Combine(Path.GetTempPath(), "zalvevex-start-" + Guid.NewGuid().ToString("N"));
		private readonly List<string> _errors = new List<string>();

		public StartTests()
		{
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", _data);
			Contexts.sharedInstance = new Contexts();
			Application.logMessageReceived += CollectErrors;
		}

		public void Dispose()
		{
			Application.logMessageReceived -= CollectErrors;
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", null);
			if (Directory.Exists(_data)) Directory.Delete(_data, true);
		}

		private void CollectErrors(string message, string stackTrace, LogType type)
		{
			if (type == LogType.Error || type == LogType.Exception) _errors.Add(message);
		}

		[Fact]
		public void TheGameBootsAndRunsFrames()
		{
			var booted = false;
			Action onBoot = () => booted = true;
			BootStrapper.BootDone += onBoot;
			try {
				var scene = Host.Scene.Build(Host.Scene.DefaultAssetsDir());
				Assert.False(booted);
				for (int i = 0; i < 30; i++) PlayerLoop.RunFrame(1f / 30f);

				Assert.True(booted);
				Assert.Same(Contexts.sharedInstance, scene.context.Container.Resolve<Contexts>());
				Assert.Empty(_errors);
			} finally {
				BootStrapper.BootDone -= onBoot;
			}
		}
	}
}
