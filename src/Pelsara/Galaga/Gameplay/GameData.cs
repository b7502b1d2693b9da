using Pelsara.Galaga.Data;

namespace Pelsara.Galaga.Gameplay
{
    public class GameData
    {
        public PlayerShipConfig SelectedPlayerShip
        {
            get
            {
                // TODO GameData.SelectedPlayerShip: the config of the ship the player selected.
                return null;
            }
        }
    }
}
