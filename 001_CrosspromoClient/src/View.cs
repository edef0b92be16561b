/*
 * Shows a cross-promotion image on a UI Image and toggles its visibility through a CanvasGroup.
 * Init must run first: it stores the parent and view objects, picks up the background Image and
 * the view's CanvasGroup, and hides the view. Refresh reads an image file into a new texture and
 * sprite, puts it on the background, frees the previous sprite and texture, and makes the view
 * visible. The parent object also supplies the MonoBehaviour that coroutines run on.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace CrosspromoClient
{
    internal class View
    {
        private GameObject _gameObject;
        private GameObject _gameObjectView;
        private CanvasGroup _gameObjectViewCanvasGroup;
        private Image _background;
        private Sprite _sprite;

        public View() { }

        // init everything
        public void Init(GameObject parentObj, GameObject viewObj, GameObject background)
        {
            _gameObject = parentObj;
            _gameObjectView = viewObj;

            // check if instances are exist
            if (!_gameObject || !_gameObjectView)
            { 
                // If either object is missing, Init stops before any component lookup and before
                // hiding the view.
                return; 
            }

            _background = background.GetComponent<Image>();
            if (!_background) return;
            
            // use to change visible state
            _gameObjectViewCanvasGroup = _gameObjectView.GetComponent<CanvasGroup>();
            if (!_gameObjectViewCanvasGroup) return;

            // view (background and buttons ) is not enabled by default
            SetActive(false);
        }

        public void Refresh(string new_image_path)
        {
            UpdateImage(new_image_path);
        }

        public MonoBehaviour GetMonoBehaviour()
        {
            // Returns the first MonoBehaviour component on the parent object; callers start
            // coroutines on it, so the parent needs one.
            return _gameObject.GetComponent<MonoBehaviour>();
        }
        
        private  Texture2D LoadImage(Vector2 size, string filePath)
        {
            byte[] bytes = File.ReadAllBytes(filePath);

            // LoadImage replaces this 100x100 size with the decoded image's own dimensions.
            Texture2D texture = new Texture2D((int)size.x, (int)size.y, TextureFormat.RGB24, false);
            texture.filterMode = FilterMode.Trilinear;
            texture.anisoLevel = 1;
            texture.wrapMode = TextureWrapMode.Clamp;
            texture.LoadImage(bytes);

            return texture;
        }

        private void UpdateImage(string image_path)
        {
            Texture2D tex = LoadImage(new Vector2(100, 100), image_path);
            if (tex != null)
            {
                // The rect covers the whole loaded texture, and the pivot (0,0) is its bottom-left
                // corner.
                Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));
                _background.sprite = sp;
                // The previous image's texture and sprite are no longer shown.
                if (_sprite != null)
                {
                    // The old sprite is freed only after the new one is assigned, so the Image
                    // never points at a destroyed sprite.
                    Object.Destroy(_sprite.texture);
                    Object.Destroy(_sprite);
                }
                _sprite = sp;

                // we are load and update image, need to show crosspromo view
                SetActive(true);
            }
        }
        
        private void SetActive(bool active)
        {
            // set alpha to 0 and disable interact to make crosspromo view invisible
            if (_gameObjectViewCanvasGroup)
            {
                if (active)
                {
                    _gameObjectViewCanvasGroup.alpha = 1f;
                    _gameObjectViewCanvasGroup.interactable = true;
                    _gameObjectViewCanvasGroup.blocksRaycasts = true;
                }
                else
                {
                    _gameObjectViewCanvasGroup.alpha = 0f;
                    _gameObjectViewCanvasGroup.interactable = false;
                    // With blocksRaycasts off, clicks pass through the hidden view to whatever
                    // lies beneath it.
                    _gameObjectViewCanvasGroup.blocksRaycasts = false;
                }

            }
        }
    }
}
