/*
 * Declares the ParentDestroyedStrategy enumeration, which defines no members here.
 */
namespace Zalvevex.Actor
{
    public enum ParentDestroyedStrategy
    {
    }
}
