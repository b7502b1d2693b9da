using System;

namespace Pelsara.Galaga.Data.Ability
{
    /// <summary>
    /// Base for the settings of an ability in a ship's ability slot.
    /// </summary>
    [Serializable]
    public class AbilitySlotConfig
    {
    }
}
