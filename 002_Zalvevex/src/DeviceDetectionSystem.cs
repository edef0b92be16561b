/*
 * Feature named Device Detection whose only child system is DetectTVSystem.
 */
namespace Zalvevex
{
    public class DeviceDetectionSystem : InjectableFeature
    {

        #region Classes API pública
        public DeviceDetectionSystem(Contexts contexts) : base("Device Detection")
        {
            Add(new DetectTVSystem(contexts));
        }
        #endregion
    }
}
