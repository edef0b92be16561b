using UnityEngine;

namespace Zalvevex.UI.Carousel
{
    /// <summary>
    /// One element of a HorizontalSwiper. It keeps the data it shows, builds its content from it
    /// and is refreshed when that data changes. Subclasses draw the content.
    /// </summary>
    public class CarouselElement : MonoBehaviour
    {
        public Shader normalShader;
        public Shader grayScaleShader;
        [Range(0f, 1f)] public float grayscaleIntensity = 1f;
        public Vector3 rotation;

        public ScriptableObject DataCache { get; private set; }

        protected Vector3 _zero = Vector3.zero;
        protected Transform _transform;

        /// <summary>
        /// Moves the element under parentTransform, stores the data, then builds and refreshes the
        /// content.
        /// </summary>
        public void SetData(ScriptableObject data, Transform parentTransform)
        {
            _transform = transform;
            _transform.SetParent(parentTransform, false);
            DataCache = data;
            CreateObject(data);
            Refresh();
        }

        protected virtual void CreateObject(ScriptableObject data)
        {
        }

        protected virtual void Refresh()
        {
        }
    }
}
