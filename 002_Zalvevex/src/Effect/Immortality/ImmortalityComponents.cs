/*
 * Immortality: an active flag, a request carrying its duration, and a core holder for its
 * indicator view.
 */
using Entitas;

namespace Zalvevex.Effect.Immortality
{
    [Core]
    public class ImmortalityActiveComponent : IComponent
    {
    }

    [Requests]
    public class ImmortalityRequestComponent : IComponent
    {
        public float duration;
    }

    [Core]
    public class ImmortalityViewComponent : IComponent
    {
        public IIndicatorView instance;
    }

    public interface IIndicatorView
    {
    }
}
