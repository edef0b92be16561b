/*
 * Meta component holding an integer value, 0 by default, and an isQuest flag.
 */
using Entitas;

namespace Zalvevex.Ads
{
    [Meta]
    public class DoubleAdSCRewardComponent : IComponent
    {
        public int value = 0;
        public bool isQuest;
    }
}
