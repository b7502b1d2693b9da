using UnityEngine;

namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// The configuration of one stage.
    /// </summary>
    public class StageConfig : ScriptableObject
    {
    }
}
