/*
 * Entitas initialize system that runs the injected TV detector once at startup; the Contexts
 * argument is not stored.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class DetectTVSystem : IInitializeSystem
    {
        [Inject]
        private readonly ITVDetector _tVDetector;

        #region Interfaces API pública

        public DetectTVSystem(Contexts contexts)
        { }


        public void Initialize()
        {
            _tVDetector.CheckIsTV();
        }
        #endregion
    }
}
