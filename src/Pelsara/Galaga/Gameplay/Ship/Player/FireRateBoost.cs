using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    /// <summary>
    /// The fire rate boost a pickup hands to the player.
    /// </summary>
    [Serializable]
    public class FireRateBoost
    {
        [SerializeField]
        private float fireRateMultiplier = 1.5f;

        public float FireRateMultiplier { get { return fireRateMultiplier; } }
    }
}
