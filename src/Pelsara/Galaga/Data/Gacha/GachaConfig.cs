using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Gacha
{
    /// <summary>
    /// What one gacha item gives.
    /// </summary>
    [Serializable]
    public class GachaConfig
    {
        [SerializeField]
        private int quantity;

        /// <summary>
        /// Makes the item show the amount actually granted, such as a random reward.
        /// </summary>
        public void ForceQuantityTo(int quantity)
        {
            this.quantity = quantity;
        }
    }
}
