// Part of the Unity stand-in: Selectable, the base of Button, holding interactable and its image.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField]
        private bool selectableInteractable = true;
        [SerializeField]
        private Image targetImage;

        public bool interactable
        {
            get { return selectableInteractable; }
            set { selectableInteractable = value; }
        }

        /// <summary>
        /// When none was set, the Image on the same GameObject, as Unity's editor assigns it when
        /// the component is added.
        /// </summary>
        public Image image
        {
            get
            {
                if (targetImage == null)
                {
                    targetImage = GetComponent<Image>();
                }
                return targetImage;
            }
        }
    }
}
