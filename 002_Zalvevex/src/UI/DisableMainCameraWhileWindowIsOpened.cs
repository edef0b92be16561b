/*
 * Deactivates the main camera's GameObject while the sibling Window is open, and reactivates it on
 * close. Both handlers are added to the window's Opened and Closed events in Awake.
 */
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Window))]
    public class DisableMainCameraWhileWindowIsOpened : MonoBehaviour
    {
        Window _window;

        Camera _mainCamera;

        private void Awake()
        {
            _window = GetComponent<Window>();
            _window.Opened.Add(OnWindowOpened);
            _window.Closed.Add(OnWindowClosed);

            // Looked up once by the MainCamera tag, because a tag search no longer finds the
            // camera after it is deactivated. If no tagged object is active at Awake, this line
            // throws.
            _mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        }

        void OnWindowClosed()
        {
            _mainCamera.gameObject.SetActive(true);
        }

        void OnWindowOpened()
        {
            _mainCamera.gameObject.SetActive(false);
        }
    }
}
