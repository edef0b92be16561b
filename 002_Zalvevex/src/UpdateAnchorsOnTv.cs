/*
 * On TV devices, overwrites the chosen axes of this object's RectTransform size delta with
 * inspector values in Awake, then rebuilds the layout immediately.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex
{
    public class UpdateAnchorsOnTv : MonoBehaviour
    {
        public bool useXsizeDelta = true;
        public bool useYsizeDelta;
        public float xSizeDelta = 300f;
        public float ySizeDelta;

        private void Awake()
        {
            if (Contexts.sharedInstance.core.isTvDevice)
            {
                var rt = GetComponent<RectTransform>();
                var x = rt.sizeDelta.x;
                var y = rt.sizeDelta.y;
                // Example with the defaults: a size delta of (100, 40) becomes (300, 40), since
                // only the x override is on.
                if (useXsizeDelta) x = xSizeDelta;
                if (useYsizeDelta) y = ySizeDelta;
                rt.sizeDelta = new Vector2(x, y);
                LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
            }
        }
    }
}
