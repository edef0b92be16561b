/*
 * On TV devices, copies inspector-set lens, position, rotation and distance values onto the
 * Cinemachine virtual camera on this object. Start runs the injected detector first and then reads
 * the shared flag that the detector writes.
 */
using Cinemachine;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class AppleTVCameraParameters : MonoBehaviour
    {

        #region Properties
        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly ITVDetector _tVDetector;

        public float distance;

        public Vector3 rotation;

        public Vector3 position;

        public float nearPlane;
        #endregion


        #region Methods
        void Start()
        {
            // Detection runs here so the flag is current before it is read below.
            _tVDetector.CheckIsTV();

            if (!_contexts.core.isTvDevice) { return; }

            var virtualCamera = GetComponent<CinemachineVirtualCamera>();
            virtualCamera.m_Lens.NearClipPlane = nearPlane;
            transform.position = position;
            transform.eulerAngles = rotation;

            var framingTransposer = virtualCamera.GetCinemachineComponent<CinemachineFramingTransposer>();

            // The framing transposer is optional, and without one the distance value is not
            // applied.
            if (framingTransposer != null)
            {
                framingTransposer.m_CameraDistance = distance;
            }
        }
        #endregion

    }
}
