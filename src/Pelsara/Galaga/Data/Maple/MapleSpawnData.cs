using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Maple
{
    [Serializable]
    public class MapleSpawnData
    {
        [SerializeField]
        private Vector2 startPosition;

        /// <summary>
        /// Where the maple appears, in play-area space.
        /// </summary>
        public Vector2 StartPosition { get { return startPosition; } }
    }
}
