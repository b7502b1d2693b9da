/*
 * Recomputes the orthographic camera's size every frame, in the editor as well. It compares the
 * screen height with the height the canvas reference resolution would have when stretched to the
 * screen width. The size only grows, never below baseSize, when the screen is relatively taller.
 */
using Pelsara.Framework.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.Cameras
{
    [ExecuteInEditMode]
    public sealed class ScaleOrthographicSizeWithCanvas : MonoBehaviour
    {
        [SerializeField, HelpBox("Disable this script and use the 'Cache Initial Values' context menu to cache the correct values.", HelpBoxAttribute.MessageIconType.Info)]
        private Camera orthographicCamera;

        [Space, SerializeField]
        private CanvasScaler canvasScaler;

        [SerializeField]
        private float baseSize = 100f;

        private void Update()
        {
            UpdateSize();
        }

        private void UpdateSize()
        {
            if (orthographicCamera == null || canvasScaler == null)
            {
                return;
            }

            // For example, a 1080x1920 reference on a 1080x2340 screen gives a reference height of
            // 1920. The scale is then 1.21875, so the size becomes 121.875.
            float reference = (Screen.width / canvasScaler.referenceResolution.x);
            float multiplier = canvasScaler.referenceResolution.y;
            float baseReference = reference * multiplier;

            float sizeScale = Mathf.Max(1f, Screen.height / baseReference);

            orthographicCamera.orthographicSize = baseSize * sizeScale;
        }
    }
}
