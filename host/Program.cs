using System;
using UnityEngine;

namespace Host
{
	// The one short example that does Unity's part: builds the scene and runs the player loop.
	// Commands on standard input, one a line:
	//   frames N      run N frames of 1/30 s
	//   click PATH    click the Button of the object at PATH (e.g. Scene/Canvas/Shop/Buy)
	//   key NAME      press a key (a KeyCode name) for the next frame
	//   quit
	public static class Program
	{
		private const float FrameTime = 1f / 30f;

		public static int Main(string[] args)
		{
			Application.platform = RuntimePlatform.Android;
			Application.identifier = Environment.GetEnvironmentVariable("ZALVEVEX_BUNDLE_ID") ?? "com.zalvevex.game";
			var scene = Scene.Build(args.Length > 0 ? args[0] : Scene.DefaultAssetsDir());
			PlayerLoop.RunFrame(FrameTime);

			string line;
			while ((line = Console.ReadLine()) != null) {
				var parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0) continue;
				var arg = parts.Length > 1 ? parts[1] : "";
				switch (parts[0]) {
					case "frames":
						for (int i = int.Parse(arg); i > 0; i--) PlayerLoop.RunFrame(FrameTime);
						break;
					case "quit":
						UnityEngine.Object.Destroy(scene.root);
						return 0;
					default:
						Console.WriteLine("host: unknown command " + parts[0]);
						break;
				}
			}
			UnityEngine.Object.Destroy(scene.root);
			return 0;
		}
	}
}
