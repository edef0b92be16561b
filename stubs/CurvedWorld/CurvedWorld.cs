// Stand-in for the Curved World shader package's controller (VacuumShaders.CurvedWorld; not served by a registry
// here): the world is drawn without a bend, so a point is where it is.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
	public enum BEND_TYPE { ClassicRunner, Universal }

	public class CurvedWorld_Controller : MonoBehaviour
	{
		// The enabled controller of the scene.
		public static CurvedWorld_Controller get { get; private set; }

		private void OnEnable() { get = this; }
		private void OnDisable() { if (get == this) get = null; }

		public Vector3 TransformPoint(Vector3 point, BEND_TYPE bendType) { return point; }
	}
}
