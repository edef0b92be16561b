using UnityEngine;

namespace Zalvevex.PirateChecker
{
    public interface IPirateChecker
    {
    }

    /// <summary>
    /// The scene object that PirateCheckerInstaller binds. The piracy check itself is not part of
    /// this build, and nothing here reports a copy as licensed.
    /// </summary>
    public class PirateCheckerService : MonoBehaviour, IPirateChecker
    {
    }
}
