using System;
using UnityEngine;

namespace Pelsara.Galaga.Warping
{
    /// <summary>
    /// A sector the player can warp to at the start of a run.
    /// </summary>
    [Serializable]
    public class WarpSector
    {
        [SerializeField]
        private int warpCapsulesRequiredToWarp;

        public int WarpCapsulesRequiredToWarp { get { return warpCapsulesRequiredToWarp; } }
    }
}
