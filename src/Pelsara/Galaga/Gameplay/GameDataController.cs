namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Gives access to the game data derived from the player's choices, such as the selected ship.
    /// </summary>
    public class GameDataController
    {
        public GameData GameData
        {
            get
            {
                // TODO GameDataController.GameData: build the game data from save data and config.
                return null;
            }
        }
    }
}
