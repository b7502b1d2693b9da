using UnityEngine;

namespace Pelsara.Galaga.UI
{
    public static class UIHelper
    {
        /// <summary>
        /// The position on the canvas over a point of the world: the point seen through the main camera's
        /// perspective, in screen pixels, which is where an overlay canvas places its elements. Without a
        /// camera the position is returned as it is.
        /// </summary>
        public static Vector3 WorldPositionToUIPosition(Vector3 worldPosition, Canvas canvas)
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return worldPosition;
            }

            Quaternion rotation = camera.transform.rotation;
            Quaternion inverseRotation = new Quaternion { x = -rotation.x, y = -rotation.y, z = -rotation.z, w = rotation.w };
            Vector3 local = inverseRotation * (worldPosition - camera.transform.position);

            float halfHeight = Mathf.Max(local.z, 0.0001f) * Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return new Vector3((local.x / halfWidth + 1f) * 0.5f * Screen.width, (local.y / halfHeight + 1f) * 0.5f * Screen.height, 0f);
        }
    }
}
