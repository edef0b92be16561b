/*
 * Zenject installer asset that binds NetworkService as one shared instance and makes the assigned
 * NetworkConfig injectable.
 */
using Zenject;
using UnityEngine;

namespace Zalvevex.Network
{
	[CreateAssetMenu(menuName = "Installers/NetworkInstaller")]
	public class NetworkInstaller : ScriptableObjectInstaller
	{
		public NetworkConfig _config;
		public override void InstallBindings()
		{
			Container.Bind<NetworkService>().AsSingle();
			Container.BindInstance(_config).AsSingle();
		}
	}
}
