using System;
using UnityEngine;

namespace Pelsara.Galaga.Data.Gacha
{
    /// <summary>
    /// The gacha configuration of every gacha item.
    /// </summary>
    [Serializable]
    public class GachaItemsConfig
    {
        [SerializeField]
        private GachaConfig[] gachaConfigs;

        /// <summary>
        /// Null when the item type is not configured.
        /// </summary>
        public GachaConfig GetGachaConfig(GachaItemType type)
        {
            for (int i = 0; i < gachaConfigs.Length; i++)
            {
                if (gachaConfigs[i].GachaItemType == type)
                    return gachaConfigs[i];
            }
            return null;
        }
    }
}
