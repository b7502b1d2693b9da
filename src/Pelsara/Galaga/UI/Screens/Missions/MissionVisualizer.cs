using System;

namespace Pelsara.Galaga.UI.Screens.Missions
{
    /// <summary>
    /// How a mission is shown on the missions screen.
    /// </summary>
    [Serializable]
    public class MissionVisualizer
    {
    }
}
