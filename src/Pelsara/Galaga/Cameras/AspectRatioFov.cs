/*
 * Sets the attached camera's field of view once, in Start, which also runs in the editor. It keeps
 * the horizontal view that fieldOfView gives at swapAspectRatio: on screens narrower than that
 * ratio, the vertical angle is widened to match. On wider screens, fieldOfView is used unchanged.
 */
using UnityEngine;

namespace Pelsara.Galaga.Cameras
{
    [ExecuteInEditMode]
    public class AspectRatioFov : MonoBehaviour
    {
        [SerializeField]
        private float fieldOfView = 60f;

        [SerializeField]
        private float swapAspectRatio = 9f / 16f;

        private float widthFov;

        private float aspect;

        private new Camera camera;

        private void Start()
        {
            camera = GetComponent<Camera>();

            widthFov = GetWidthFov(fieldOfView);
            camera.fieldOfView = GetFov();
        }

        private float GetFov()
        {
            aspect = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
            // For example, take fieldOfView 60 with widthFov about 36 and a 1000x2000 screen. The
            // aspect is 0.5, so the vertical angle becomes 2·atan(2·tan 18°), about 66.
            if (aspect < swapAspectRatio)
            {
                return GetHeightFov(widthFov);
            }
            return fieldOfView;
        }

        private float GetWidthFov(float heightFov)
        {
            float cameraAngle = heightFov;
            float screenSize = 1f;
            float screenSizeOtherAxis = swapAspectRatio;
            return GetAngleOnOtherAxis(screenSize, cameraAngle, screenSizeOtherAxis);
        }

        private float GetHeightFov(float widthFov)
        {
            float cameraAngle = widthFov;
            float screenSize = UnityEngine.Screen.width / 2f;
            float screenSizeOtherAxis = UnityEngine.Screen.height / 2f;
            return GetAngleOnOtherAxis(screenSize, cameraAngle, screenSizeOtherAxis);
        }

        private static float GetAngleOnOtherAxis(float screenSize, float cameraAngle, float screenSizeOtherAxis)
        {
            cameraAngle /= 2f;
            // Distance from the viewpoint at which half the given axis spans half the angle. The
            // other axis's half-size over that distance then gives its half-angle.
            float dist = screenSize / (Mathf.Tan(cameraAngle * Mathf.Deg2Rad));
            return Mathf.Rad2Deg * (Mathf.Atan(screenSizeOtherAxis / dist) * 2f);
        }
    }
}
