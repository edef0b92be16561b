/*
 * Three game states, and a listener callback for each change.
 */
namespace Zalvevex
{
    public enum GameState
    {
        MainMenu, Gameplay, GameOver
    }

    public interface IGameStateListener
    {
        void StateChanged(GameState prev, GameState current);
    }
}
