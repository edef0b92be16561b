/*
 * At injection time, forces this window's GameObject active and then closes it through Window, so
 * the window starts closed whatever its saved active state.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    /// <summary>
    /// close the window when gamestart
    /// </summary>
    [RequireComponent(typeof(Window))]
    public class CloseWindowOnGameStart : MonoBehaviour
    {
        [Inject]
        private void Init()
        {
            gameObject.SetActive(true);
            GetComponent<Window>().Close();
        }
    }
}
