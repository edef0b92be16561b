/*
 * Meta singleton holding the number of sessions, which counts the running session once it has been
 * incremented.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Session
{
    [Meta, Unique]
    public class SessionsCountComponent : IComponent
    {
        public int value;
    }
}
