/*
 * Serializable shuriken slot settings: duration, fire rate and a maximum pierce count, which
 * defaults to 2.
 */
using System;

namespace Pelsara.Galaga.Data.Ability
{
    [Serializable]
    public class ShurikenBulletSlotConfig : AbilitySlotConfig
    {
        public float duration = 5f;
        public float fireRate = 1f;
        public int maxPierces = 2;
    }
}
