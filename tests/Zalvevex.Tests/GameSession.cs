using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tests
{
	// One run of the game as the host starts it, on its own data folder; errors the game logs are collected.
	// Tests that use it belong to the "PlayerLoop" collection: Unity's state is static.
	public class GameSession : IDisposable
	{
		public readonly string dataDir = Path.Combine(Path.GetTempPath(), "zalvevex-test-" + Guid.NewGuid().ToString("N"));
		public readonly List<string> errors = new List<string>();
		public Host.Scene scene;

		public GameSession()
		{
			Application.platform = RuntimePlatform.Android;
			Application.identifier = Host.Program.BundleId;
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", dataDir);
			Application.logMessageReceived += CollectErrors;
		}

		public Contexts contexts { get { return Contexts.sharedInstance; } }
		public DiContainer container { get { return scene.context.Container; } }

		// Starts the game (again, on the same data, when called twice) and runs its first frame.
		public GameSession Start()
		{
			PlayerLoop.Reset();
			Contexts.sharedInstance = new Contexts();
			scene = Host.Scene.Build(AssetsDir());
			Frames(1);
			return this;
		}

		private static string AssetsDir([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(source), "..", "..", "002_Zalvevex", "Assets");
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++) PlayerLoop.RunFrame(1f / 30f);
		}

		// The end of a run, as the host's run command plays it.
		public void Run(float distance, int coins, int level)
		{
			Host.Program.Run(scene, distance, coins, level);
		}

		public void Bonfire()
		{
			Host.Program.Bonfire(scene);
		}

		public void Click(string path)
		{
			var target = Host.Program.Find(path);
			if (target == null) throw new InvalidOperationException("no active object " + path);
			Host.Program.Click(path);
			Frames(1);
		}

		public void Dispose()
		{
			Application.logMessageReceived -= CollectErrors;
			PlayerLoop.Reset();
			Environment.SetEnvironmentVariable("ZALVEVEX_DATA", null);
			if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
		}

		private void CollectErrors(string message, string stackTrace, LogType type)
		{
			if (type == LogType.Error || type == LogType.Exception) errors.Add(message);
		}
	}
}
