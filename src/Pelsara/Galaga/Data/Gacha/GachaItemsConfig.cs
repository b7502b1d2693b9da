using System;

namespace Pelsara.Galaga.Data.Gacha
{
    /// <summary>
    /// The gacha configuration of every gacha item.
    /// </summary>
    [Serializable]
    public class GachaItemsConfig
    {
        public GachaConfig GetGachaConfig(GachaItemType type)
        {
            // TODO GachaItemsConfig.GetGachaConfig: the configured gacha entry of the item type.
            throw new NotImplementedException();
        }
    }
}
