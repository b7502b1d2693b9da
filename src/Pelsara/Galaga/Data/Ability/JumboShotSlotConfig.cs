/*
 * Serializable jumbo shot slot settings, with duration and bulletSize both defaulting to 1.
 */
using System;

namespace Pelsara.Galaga.Data.Ability
{
    [Serializable]
    public class JumboShotSlotConfig : AbilitySlotConfig
    {
        public float duration = 1f;
        public float bulletSize = 1f;
    }
}
