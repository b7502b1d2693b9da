using UnityEngine.UI;

namespace Pelsara.Galaga.Extensions
{
    public static class SelectableExtensions
    {
        /// <summary>
        /// Sets interactable on the selectable and on every selectable under it.
        /// </summary>
        public static void SetInteractableIncludingChildren(this Selectable selectable, bool interactable)
        {
            foreach (Selectable child in selectable.GetComponentsInChildren<Selectable>(true))
            {
                child.interactable = interactable;
            }
        }
    }
}
