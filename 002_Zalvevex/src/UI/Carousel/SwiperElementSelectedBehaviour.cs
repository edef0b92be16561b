using UnityEngine;

namespace Zalvevex.UI.Carousel
{
    /// <summary>
    /// Follows the selection of a HorizontalSwiper: _selected is the T component of the selected
    /// element. The first selection goes to DefaultSelected, later ones to Refresh.
    /// </summary>
    public class SwiperElementSelectedBehaviour<T> : MonoBehaviour
    {
        public HorizontalSwiper swiper;
        protected T _selected;

        protected virtual void Awake()
        {
            swiper.GameObjectSelected.Add(OnGameObjectSelected);
        }

        private void Start()
        {
            // A selection made before the first event is taken over once every Awake has run.
            if (_selected == null && swiper.currentlySelectedGameObject != null)
            {
                OnGameObjectSelected(swiper.currentlySelectedGameObject);
            }
        }

        private void OnGameObjectSelected(GameObject selectedObject)
        {
            var isFirst = _selected == null;
            _selected = selectedObject.GetComponent<T>();
            if (_selected == null)
            {
                return;
            }

            if (isFirst)
            {
                DefaultSelected();
            }
            else
            {
                Refresh(_selected);
            }
        }

        protected virtual void Refresh(T selected)
        {
        }

        protected virtual void DefaultSelected()
        {
            Refresh(_selected);
        }
    }
}
