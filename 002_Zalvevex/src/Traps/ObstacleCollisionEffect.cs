/*
 * Three obstacle collision outcomes; Loose, as the first member, is the default value.
 */
namespace Zalvevex.Traps
{
    public enum ObstacleCollisionEffect { Loose, Tie, Win }
}
