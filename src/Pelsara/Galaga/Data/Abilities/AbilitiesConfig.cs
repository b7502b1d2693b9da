/*
 * Holds the configured abilities as a serialized array and finds one by its AbilityType with a
 * linear scan. The first entry whose type matches is returned, so a later entry with the same type
 * is never reached.
 */
using System;
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;

namespace Pelsara.Galaga.Data.Abilities
{
    [Serializable]
    public class AbilitiesConfig
    {
        [SerializeField]
        private AbilityConfig[] abilityConfigs;

        /// <summary>
        /// Null when the ability is not configured.
        /// </summary>
        public AbilityConfig GetAbilityConfig(AbilityType type)
        {
            for (int i = 0; i < abilityConfigs.Length; i++)
            {
                if (abilityConfigs[i].GetAbilityType() == type)
                    return abilityConfigs[i];
            }
            return null;
        }
    }
}
