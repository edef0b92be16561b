/*
 * Unique, field-less core component that Entitas code generation exposes as a single boolean flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Unique]
    [Core]
    public class ChromebookComponent : IComponent { }
}
