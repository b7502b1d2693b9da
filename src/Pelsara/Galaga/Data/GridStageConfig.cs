namespace Pelsara.Galaga.Data
{
    /// <summary>
    /// A stage whose enemies gather in a grid.
    /// </summary>
    public class GridStageConfig : StageConfig
    {
    }
}
