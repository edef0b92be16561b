/*
 * Parameterless callback for listeners that are told to rebuild the board.
 */
namespace Zalvevex.Revive
{
    public interface IRebuildBoardListener
    {
        void OnRebuildBoard();

    }
}
