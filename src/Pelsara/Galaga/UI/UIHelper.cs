using UnityEngine;

namespace Pelsara.Galaga.UI
{
    public static class UIHelper
    {
        /// <summary>
        /// The position on the canvas over a point of the world.
        /// </summary>
        public static Vector3 WorldPositionToUIPosition(Vector3 worldPosition, Canvas canvas)
        {
            // TODO UIHelper.WorldPositionToUIPosition: project the world position onto the canvas.
            throw new System.NotImplementedException();
        }
    }
}
