using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Upgradeables
{
    /// <summary>
    /// One level of an upgradeable: its price, how long it takes, its value and the key of the text
    /// that describes it.
    /// </summary>
    [Serializable]
    public class UpgradeableEntry
    {
        [SerializeField]
        private int cost;

        [SerializeField]
        private int timeInMinutes;

        [SerializeField]
        private float value;

        [SerializeField]
        private string upgradeText;

        public int Cost { get { return cost; } }
        public int TimeInMinutes { get { return timeInMinutes; } }
        public float Value { get { return value; } }

        /// <summary>
        /// A localization key.
        /// </summary>
        public string UpgradeText { get { return upgradeText; } }
    }
}
