// Stand-in for Cinemachine's virtual camera and framing transposer (Cinemachine is not served by a registry
// here): the camera values are held.
using UnityEngine;

namespace Cinemachine
{
	public struct LensSettings
	{
		public float NearClipPlane;
	}

	public abstract class CinemachineComponentBase : MonoBehaviour { }

	public class CinemachineFramingTransposer : CinemachineComponentBase
	{
		public float m_CameraDistance = 10f;
	}

	public class CinemachineVirtualCamera : MonoBehaviour
	{
		public LensSettings m_Lens;

		// The body, aim and noise components live on the camera's children.
		public T GetCinemachineComponent<T>() where T : CinemachineComponentBase { return GetComponentInChildren<T>(); }
	}
}
