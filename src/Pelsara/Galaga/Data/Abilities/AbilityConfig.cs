using System;
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;

namespace Pelsara.Galaga.Data.Abilities
{
    [Serializable]
    public class AbilityConfig
    {
        [SerializeField]
        private AbilityType abilityType = AbilityType.None;

        [SerializeField]
        private string abilityName;

        [SerializeField]
        private Sprite abilitySprite;

        /// <summary>
        /// A localization key.
        /// </summary>
        public string AbilityName { get { return abilityName; } }
        public Sprite AbilitySprite { get { return abilitySprite; } }

        public AbilityType GetAbilityType()
        {
            return abilityType;
        }
    }
}
