using System;
using Pelsara.Galaga.Data.Upgradeables;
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

        [SerializeField]
        private UpgradeableConfig upgradeableConfig;

        /// <summary>
        /// A localization key.
        /// </summary>
        public string AbilityName { get { return abilityName; } }
        public Sprite AbilitySprite { get { return abilitySprite; } }

        /// <summary>
        /// The ability's upgrade levels, the same for every ship that has it.
        /// </summary>
        public UpgradeableConfig UpgradeableConfig { get { return upgradeableConfig; } }

        public AbilityType GetAbilityType()
        {
            return abilityType;
        }
    }
}
