/*
 * Handles the buttons of the upgrades screen: home, ship selection, and a rewarded video that
 * grants extra coins and capsules. Awake adds the button listeners and OnDestroy removes them. The
 * video path checks ad availability and shows the ad. Its close callback grants random amounts
 * from config ranges, saves, writes those amounts into the matching gacha item configs and opens
 * the gacha screen to show them.
 */
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Data.Gacha;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.UI.Shop;
using Pelsara.Implementation.Ads;
using Pelsara.Implementation.GameAnalytic;
using System;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;

public class UpgradesButtonPanel : MonoBehaviour
{
    private const int MINIMUM_PLAYS_UNTIL_REWARD_VIDEO = 2;
    private const int MAXIMUM_PLAYS_UNTIL_REWARD_VIDEO = 3;

    private const string EXTRA_COINS_REWARD_VIDEO_COUNT = "UPGRADES_EXTRA_COINS_REWARD_VIDEO_COUNT";

    /// <summary>
    /// Stored in PlayerPrefs so it lasts across sessions. When the key is missing, the getter
    /// returns a new random count without storing it.
    /// </summary>
    private int extraCoinsRewardVideoCount
    {
        get { return PlayerPrefs.GetInt(EXTRA_COINS_REWARD_VIDEO_COUNT, GetNewPlaysUntilVideoIsAvailable()); }
        set { PlayerPrefs.SetInt(EXTRA_COINS_REWARD_VIDEO_COUNT, value); }
    }
    private int GetNewPlaysUntilVideoIsAvailable() => UnityEngine.Random.Range(MINIMUM_PLAYS_UNTIL_REWARD_VIDEO, MAXIMUM_PLAYS_UNTIL_REWARD_VIDEO);

    [SerializeField]
    Text moreCoinsText = null;

    [SerializeField]
    Button menuButton = null;

    [SerializeField]
    Button upperMenuButton = null;

    [SerializeField]
    Button extraCoinsButton = null;

    [SerializeField]
    Button shipSelectionButton = null;

    [SerializeField]
    GameObject defaultButtonsParent = null;

    [SerializeField]
    GameObject adButtonsParent = null;

    ServiceReference<IRewardedVideoAdProvider> supersonicService;
    ServiceReference<ConfigService> configService;
    ServiceReference<UIManager> uiManagerService;
    ServiceReference<GameDataController> gameDataController;
    ServiceReference<DeltaDnaGameAnalytic> gameAnalyticsService;
    ServiceReference<AbilityUpgradeFactory> abilityUpgradeFactory;
    ServiceReference<IPlayerSaveDataService> playerSaveDataService;

    /// <summary>
    /// Both menu buttons share one handler.
    /// </summary>
    void Awake()
    {
        extraCoinsButton.onClick.AddListener(OnClickExtraCoins);
        menuButton.onClick.AddListener(OnClickMenu);
        upperMenuButton.onClick.AddListener(OnClickMenu);
        shipSelectionButton.onClick.AddListener(OnClickShipSelect);
    }

    void OnEnable()
    {
        var showAd = false;

        defaultButtonsParent.SetActive(!showAd);
        adButtonsParent.SetActive(showAd);

        if (showAd)
            gameAnalyticsService.Reference.RecordUIFlagEvent("upgradeScreenVideoProposed");
    }

    /// <summary>
    /// Records the tap before switching to the screen named Menu.
    /// </summary>
    void OnClickMenu()
    {
        gameAnalyticsService.Reference.RecordUIButtonEvent("upgradeShipHome");
        uiManagerService.Reference.ChangeScreenTo("Menu");
    }

    void OnClickShipSelect()
    {
        ShopScreen.ShowShopScreen(ShopCategory.Ships);
    }

    /// <summary>
    /// When no video can be shown, only the unavailable warning appears and nothing is granted.
    /// </summary>
    void OnClickExtraCoins()
    {
        if (supersonicService.Reference.CanDisplayRewardedVideo(RewardedVideoAdPlacement.UpgradeRewardedVideo) == false)
        {
            supersonicService.Reference.ShowUnavailableWarning();
            return;
        }

        supersonicService.Reference.ShowRewardedVideo(RewardedVideoAdPlacement.UpgradeRewardedVideo, OnCloseExtraCoinsVideo);
    }

    /// <summary>
    /// Runs as the video's close callback and first restores the default button group. Coin and
    /// capsule amounts are each drawn with Random.Range between the config minimum and maximum,
    /// then added and saved before anything is shown.
    /// </summary>
    void OnCloseExtraCoinsVideo()
    {
        defaultButtonsParent.SetActive(true);
        adButtonsParent.SetActive(false);

        Config config = configService.Reference.Config;
        IPlayerSaveData playerSaveData = playerSaveDataService.Reference.PlayerSaveData;

        int coinsToAdd = UnityEngine.Random.Range(config.UpgradesExtraMinCoinAmount, config.UpgradesExtraMaxCoinAmount);
        int capsulesToAdd = UnityEngine.Random.Range(config.UpgradesExtraMinCapsulesAmount, config.UpgradesExtraMaxCapsulesAmount);

        playerSaveData.Coins.AddAmount(coinsToAdd);
        playerSaveData.WarpCapsules.AddAmount(capsulesToAdd);
        playerSaveDataService.Reference.Save();

        // Forcing the gacha item quantities to the granted amounts makes the reward screen show
        // exactly what was added.
        config.GachaItemsConfig.GetGachaConfig(GachaItemType.UpgradesExtraCoins).ForceQuantityTo(coinsToAdd);
        config.GachaItemsConfig.GetGachaConfig(GachaItemType.UpgradesExtraCapsules).ForceQuantityTo(capsulesToAdd);

        var rewards = new List<GachaItemType>();
        rewards.Add(GachaItemType.UpgradesExtraCoins);
        rewards.Add(GachaItemType.UpgradesExtraCapsules);

        GachaScreen.Show(rewards, null);
        gameAnalyticsService.Reference.RecordUIButtonEvent("upgradeScreenVideoWatched");
    }

    bool IsExtraCoinsRewardVideoAvailable()
    {
        PlayerShipType selectedPlayerShip = gameDataController.Reference.GameData.SelectedPlayerShip.PlayerShipType;

        // Coins already cover the cheapest ability upgrade, don't show video
        if (playerSaveDataService.Reference.PlayerSaveData.Coins.HasAmount(abilityUpgradeFactory.Reference.GetCheapestUpgradePrice(selectedPlayerShip)))
        {
            return false;
        }

        extraCoinsRewardVideoCount--;
        if (extraCoinsRewardVideoCount <= 0 && supersonicService.Reference.CanDisplayRewardedVideo(RewardedVideoAdPlacement.UpgradeRewardedVideo))
        {
            extraCoinsRewardVideoCount = GetNewPlaysUntilVideoIsAvailable();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes every listener from the four buttons, including any added outside this class.
    /// </summary>
    void OnDestroy()
    {
        extraCoinsButton.onClick.RemoveAllListeners();
        menuButton.onClick.RemoveAllListeners();
        upperMenuButton.onClick.RemoveAllListeners();
        shipSelectionButton.onClick.RemoveAllListeners();
    }
}
