/*
 * Parameterless callback, so listeners must read the changed distance from elsewhere.
 */
namespace Zalvevex.Round
{
    public interface IDistanceListener
    {
        void DistanceChanged();
    }
}
