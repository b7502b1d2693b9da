using UnityEngine;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// The play area: converts play-area positions to world positions.
    /// </summary>
    public class FieldController : MonoBehaviour
    {
        /// <summary>
        /// The world size of the play area, centred on this transform.
        /// </summary>
        [SerializeField]
        private Vector2 size = new Vector2(60f, 100f);

        /// <summary>
        /// Play-area positions run from (0, 0) at the bottom left to (1, 1) at the top right.
        /// </summary>
        public Vector3 GetScreenPosition(Vector2 playAreaPosition)
        {
            Vector3 offset = new Vector3((playAreaPosition.x - 0.5f) * size.x, (playAreaPosition.y - 0.5f) * size.y, 0f);
            return transform.position + offset;
        }
    }
}
