using UnityEngine;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// The play area: converts play-area positions to world positions.
    /// </summary>
    public class FieldController : MonoBehaviour
    {
        public Vector3 GetScreenPosition(Vector2 playAreaPosition)
        {
            // TODO FieldController.GetScreenPosition: convert a play-area position to a world position.
            throw new System.NotImplementedException();
        }
    }
}
