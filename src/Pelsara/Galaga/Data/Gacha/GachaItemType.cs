/*
 * Gacha reward identifiers whose explicit values are grouped by numeric range rather than by
 * declaration order. The ship entries are 0 to 2, 40 to 42 and 80, and ExtraLife7 is 81, which
 * follows ExtraShip7 rather than lives 70 to 75. Every value is set by hand, so a new member needs
 * a number checked against every existing one, because C# accepts duplicate values in an enum.
 */
namespace Pelsara.Galaga.Data.Gacha
{
    public enum GachaItemType
    {
        //Ships
        ExtraShip1 = 0,
        ExtraShip2 = 1,
        ExtraShip3 = 2,

        ExtraShip4 = 40,
        ExtraShip5 = 41,
        ExtraShip6 = 42,

        ExtraShip7 = 80,


        //Backgrounds

        CoinDoubler = 3,
        NoAdds = 4,
        WelcomePackBackgrounds = 5,
        FacebookBackground = 6,


        //Currency

        FacebookCoins = 7,
        WelcomePackCoins = 8,
        GameoverAdCoins = 9,



        //Credits

        FacebookWarpCapsules = 10,
        MissionReward = 11,
        GameoverAdCapsules = 12,



        //Randoms
        FreeChestReward = 20,
        FreeChestRewardHighscoreBonus = 21,
        FreeChestRewardWarpCapsules = 22,

        //Extra Upgrades
        UpgradesExtraCoins = 30,
        UpgradesExtraCapsules = 31,

        //Pacman
        PacmanBackgrounds = 50,
        PacmanEnemies = 51,

        //CoinPacks
        CoinPack1Coins = 60,
        CoinPack2Coins = 61,
        CoinPack3Coins = 62,

        ExtraLife1 = 70,
        ExtraLife2 = 71,
        ExtraLife3 = 72,
        ExtraLife4 = 73,
        ExtraLife5 = 74,
        ExtraLife6 = 75,

        ExtraLife7 = 81


    }
}
