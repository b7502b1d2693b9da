// Part of the Unity stand-in: CanvasScaler, holding the reference resolution the UI is laid out for.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        // Unity's default reference resolution is 800x600.
        [SerializeField]
        private Vector2 scalerReferenceResolution = new Vector2(800f, 600f);

        public Vector2 referenceResolution
        {
            get { return scalerReferenceResolution; }
            set { scalerReferenceResolution = value; }
        }
    }
}
