using UnityEngine;

namespace Pelsara.Galaga.UI.Widgets
{
    /// <summary>
    /// A callout bubble a NotificationView shows.
    /// </summary>
    public class CalloutView : MonoBehaviour
    {
    }
}
