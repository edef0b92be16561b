using Zenject;

namespace Zalvevex
{
	/// <summary>
	/// Binds the Entitas contexts and the game-wide services that no other installer binds.
	/// </summary>
	public class GameInstaller : MonoInstaller
	{
		public override void InstallBindings()
		{
			Container.BindInstance(Contexts.sharedInstance);
		}
	}
}
