/*
 * Bundles four camera-target systems into one feature, registered in order: initialisation, reset,
 * speed update, then movement.
 */
using Entitas;

namespace Zalvevex {
	public class CameraSystem : InjectableFeature {
		public CameraSystem(Contexts contexts) {
			Add(new GameCamera.InitCameraTargetSystem(contexts));
			Add(new GameCamera.ResetCameraTargetSystem(contexts));
			Add(new GameCamera.UpdateCameraTargetSpeedSystem(contexts));
			Add(new GameCamera.MoveCameraTargetSystem(contexts));
		}
	} 
}
