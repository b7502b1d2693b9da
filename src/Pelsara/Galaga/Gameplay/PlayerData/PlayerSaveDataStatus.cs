/*
 * Save data status values: None 0, Loaded 1, NewlyCreated 2.
 */
namespace Pelsara.Galaga.Gameplay.PlayerData
{
    public enum PlayerSaveDataStatus
    {
        None = 0,
        Loaded = 1,
        NewlyCreated = 2
    }
}
