/*
 * Asset holding the list of Prewarm entries that the object pool service prewarms.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Prewarm Config")]
    public class PrewarmConfig : ScriptableObject
    {
        public List<Prewarm> list;
    }
}
