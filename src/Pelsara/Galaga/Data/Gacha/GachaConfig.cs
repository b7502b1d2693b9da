using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Gacha
{
    /// <summary>
    /// What one gacha item gives: its name key, the box it comes in and its quantity.
    /// </summary>
    [Serializable]
    public class GachaConfig
    {
        [SerializeField]
        private GachaItemType gachaItemType;

        [SerializeField]
        private string nameKey;

        [SerializeField]
        private GachaVisual gachaVisual;

        [SerializeField]
        private int quantity;

        public GachaItemType GachaItemType { get { return gachaItemType; } }

        /// <summary>
        /// A localization key.
        /// </summary>
        public string NameKey { get { return nameKey; } }
        public GachaVisual GachaVisual { get { return gachaVisual; } }

        /// <summary>
        /// The amount given; 0 for an item that is not counted, such as a ship.
        /// </summary>
        public int Quantity { get { return quantity; } }

        /// <summary>
        /// Makes the item show the amount actually granted, such as a random reward.
        /// </summary>
        public void ForceQuantityTo(int quantity)
        {
            this.quantity = quantity;
        }
    }
}
