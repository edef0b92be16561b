/*
 * Builds one render texture per request by placing a studio, which holds a copy of the prefab and
 * a child camera drawing into the texture, at its own spot far from the scene. The returned
 * texture is the key to its studio. Callers pass that texture to SetCameraActive to switch its
 * camera on or off, and to RemoveTexture to destroy its studio.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Renders a model to its own texture: each texture gets a studio (the model and a camera that
    /// looks at it) placed apart from the others, away from the scene.
    /// </summary>
    public class ModelRenderTextureMaker : MonoBehaviour
    {
        public Vector3 studiosOrigin = new Vector3(0f, -1000f, 0f);
        public float studiosSpacing = 10f;
        public Vector3 cameraOffset = new Vector3(0f, 1f, -3f);

        private readonly Dictionary<RenderTexture, GameObject> _studios = new Dictionary<RenderTexture, GameObject>();
        /// <summary>
        /// Counts every studio ever made and never goes down, so a removed studio's slot is not
        /// reused and each studio name stays distinct.
        /// </summary>
        private int _studiosMade;

        public RenderTexture GetRenderTexture(GameObject prefab, int width, int height, string animState)
        {
            var studio = new GameObject("RenderTextureStudio" + _studiosMade);
            studio.transform.SetParent(transform, false);
            // With the defaults, the third studio (count 2) sits at (20, -1000, 0); the
            // post-increment moves the next studio to the following slot.
            studio.transform.position = studiosOrigin + Vector3.right * (studiosSpacing * _studiosMade++);

            var model = Instantiate(prefab, studio.transform);
            var animator = model.GetComponentInChildren<Animator>(true);
            if (animator != null)
            {
                animator.Play(animState);
            }

            var texture = new RenderTexture(width, height, 24, RenderTextureFormat.ARGB32);
            var cameraObject = new GameObject("Camera");
            cameraObject.transform.SetParent(studio.transform, false);
            cameraObject.transform.localPosition = cameraOffset;
            var studioCamera = cameraObject.AddComponent<Camera>();
            studioCamera.targetTexture = texture;
            // Starts off, so the texture stays blank until SetCameraActive(true) is called with
            // it.
            studioCamera.enabled = false;

            _studios.Add(texture, studio);
            return texture;
        }

        public void RemoveTexture(RenderTexture texture)
        {
            GameObject studio;
            // A null texture, an unknown one or one already removed is ignored.
            if (texture != null && _studios.TryGetValue(texture, out studio))
            {
                _studios.Remove(texture);
                Destroy(studio);
            }
        }

        /// <summary>
        /// Only the cameras of the textures on screen need to render.
        /// </summary>
        public void SetCameraActive(bool active, RenderTexture texture)
        {
            GameObject studio;
            if (texture != null && _studios.TryGetValue(texture, out studio))
            {
                studio.GetComponentInChildren<Camera>(true).enabled = active;
            }
        }
    }
}
