using UnityEngine;

namespace Zalvevex.Common
{
    public static class TransformExtensions
    {
        /// <summary>
        /// The names from the scene root down to this transform, e.g. "Canvas/ShopWindow/Close".
        /// </summary>
        public static string GetScenePath(this Transform transform)
        {
            var path = transform.name;
            for (var parent = transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }

            return path;
        }
    }
}
