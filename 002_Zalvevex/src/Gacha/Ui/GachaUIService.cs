using Zalvevex.Common.GUI;

namespace Zalvevex.Gacha.Ui
{
    /// <summary>
    /// Remembers the window to return to when the gacha reveal closes.
    /// </summary>
    public class GachaUIService
    {
        private Window _previousWindow;

        public void SetPreviousWindow(Window window)
        {
            _previousWindow = window;
        }

        public void OpenPreviousWindow()
        {
            if (_previousWindow != null)
            {
                _previousWindow.Open();
            }
        }
    }
}
