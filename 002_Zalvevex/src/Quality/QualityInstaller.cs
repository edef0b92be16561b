/*
 * Binds the assigned quality config asset in the Zenject container so systems such as
 * InitQualitySystem can inject it.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Quality {
	
	[CreateAssetMenu(menuName = "Quality/Installer")]
	public class QualityInstaller : ScriptableObjectInstaller {
		
		public QualityConfig qualityConfig;
		
		public override void InstallBindings() {
			Container.BindInstance(qualityConfig);
		}
	}
	
}
