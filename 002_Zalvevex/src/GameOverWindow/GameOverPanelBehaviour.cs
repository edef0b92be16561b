/*
 * Base for one step of the game-over panel sequence. Each panel owns a Window and is opened
 * through Show when its CanBeShown allows. When that window closes, the panel reports back to its
 * owning GameOverWindowBehaviour, which must have been handed over through InjectGameOverWindow
 * first.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;
using Window = Zalvevex.Common.GUI.Window;

namespace Zalvevex.GameOverWindow
{
    [RequireComponent(typeof(Window))]
    public abstract class GameOverPanelBehaviour : MonoBehaviour
    {
        [Inject]
        protected readonly Contexts _contexts;

        protected GameOverWindowBehaviour _gameOverWindow;
        protected global::Zalvevex.Common.GUI.Window _window;

        /// <summary>
        /// Subclasses that override this call base first, so _window is set before they add their
        /// own Opened handlers.
        /// </summary>
        protected virtual void Awake()
        {
            _window = GetComponent<global::Zalvevex.Common.GUI.Window>();
            _window.Closed.Add(OnPanelClose);
        }

        public void InjectGameOverWindow(GameOverWindowBehaviour gameOverWindow)
        {
            _gameOverWindow = gameOverWindow;
            InjectGameOverWindowToPanels(_gameOverWindow);
        }

        protected abstract void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow);

        public void Show()
        {
            _window.Open();
        }

        public abstract bool CanBeShown();

        private void OnPanelClose()
        {
            _gameOverWindow.OnPanelClose(this);
        }
    }
}
