/*
 * Holds the string names sent to analytics: UI element names in the UI Event region, event names
 * in Events, and payload keys in Parameters. The class declares only constants, so it has no state
 * and needs no setup or call order. Because these are const fields, their values are copied into
 * each assembly that uses them at compile time. A changed value therefore takes effect there only
 * after that assembly is rebuilt. The string value, not the C# name, is what ends up in the
 * analytics data, and several values differ from the names that refer to them.
 */
using Pelsara.Implementation.GameAnalytic;
using UnityEngine;

namespace Pelsara.Implementation.GameAnalytic {
    /// <summary>
    /// Static and made only of const strings, so members are read as GameAnalyticTags.NAME and no
    /// instance can exist.
    /// </summary>
    public static class GameAnalyticTags {
        #region UI Event
        /// <summary>
        /// The action and type words are single lowercase words, while the names from UI_NAME_HOME
        /// on are camelCase strings that join a screen prefix to an element, as "home" plus "Play"
        /// gives "homePlay".
        /// </summary>
        public const string UI_ACTION_CLICK = "click";
        public const string UI_ACTION_TYPE_FLAG = "flag";
        public const string UI_TYPE_BUTTON = "button";

        /// <summary>
        /// UI names start with their screen prefix (home, upgradeShip, scoreScreen, highscore,
        /// options, sectorMap, shop, iapDetails, save, shipCredits). Filtering the data by that
        /// prefix therefore finds them, provided a new name keeps the pattern.
        /// </summary>
        public const string UI_NAME_HOME = "home";
        public const string UI_NAME_HOME_PLAY = "homePlay";
        public const string UI_NAME_HOME_UPGRADE_SHIP = "homeUpgradeShip";
        public const string UI_NAME_HOME_SHOP = "homeShop";
        public const string UI_NAME_HOME_OPTION = "homeOption";
        public const string UI_NAME_HOME_HIGHSCORE = "homeHighscore";
        public const string UI_NAME_HOME_COINS = "homeCoins";
        public const string UI_NAME_HOME_STARTER_PACK = "homeStarterPack";
        public const string UI_NAME_UPGRADE_SHIP_COINS = "upgradeShipCoins";
        public const string UI_NAME_UPGRADE_SHIP_HOME = "upgradeShipHome";
        public const string UI_NAME_SCORE_SCREEN_HIGHSCORE = "scoreScreenJighscore";
        public const string UI_NAME_SCORE_SCREEN_HOME = "scoreScreenHome";
        public const string UI_NAME_HIGHSCORE_COINS = "highscoreCoins";
        public const string UI_NAME_OPTIONS_COINS = "optionsCoins";
        public const string UI_NAME_SECTOR_MAP_COINS = "sectorMapCoins";
        public const string UI_NAME_DAILY_MISSION_COINS = "dailyMissionCoins";
        public const string UI_NAME_HIGHSCORE_FB_CONNECT = "highscoreFBConnect";
        public const string UI_NAME_HIGHSCORE_ACHIEVEMENT = "highscoreAchievement";
        public const string UI_NAME_HIGHSCORE_GC_GP = "highscoreGCGP";
        public const string UI_NAME_HIGHSCORE_HOME = "highscoreHome";
        public const string UI_NAME_OPTIONS_HOME = "optionsHome";
        public const string UI_NAME_OPTIONS_SOUND_CHANGE = "optionsSoundChange";
        public const string UI_NAME_OPTIONS_LANGUAGE_CHANGE = "optionsLanguageChange";
        public const string UI_NAME_OPTIONS_CREDITS = "optionsCredits";
        public const string UI_NAME_OPTIONS_FACEBOOK_CHANGE = "optionsFacebookChange";
        public const string UI_NAME_OPTIONS_RESTORE_PURCHASE = "optionsRestorePurchase";
        public const string UI_NAME_OPTIONS_PRIVACY = "optionsPrivacy";
        public const string UI_NAME_OPTIONS_TERMS = "optionsTerms";
        public const string UI_NAME_OPTIONS_RATE = "optionsRate";
        public const string UI_NAME_OPTIONS_BNSTORE = "optionsBnstore";
        public const string UI_NAME_OPTIONS_NOTITICATION_CHANGE = "optionsNotiticationChange";
        /// <summary>
        /// Sends "creditSupport", one letter short of "creditsSupport", the value of
        /// UI_NAME_CREDITS_SUPPORT. The two constants are reported as different names, and the
        /// value does not begin with the "options" prefix of its constant.
        /// </summary>
        public const string UI_NAME_OPTIONS_SUPPORT = "creditSupport";
        public const string UI_NAME_HOME_OPEN_FREE_CHEST = "homeOpenFreeChest";
        public const string UI_NAME_HOME_OPEN_MISSION_SCREEN = "homeOpenMissionScreen";
        public const string UI_NAME_HOME_GET_MISSION_REWARD = "homeGetMissionReward";
        public const string UI_NAME_HOME_OPEN_WARP_SCREEN = "homeOpenWarpScreen";
        public const string UI_NAME_UPGRADE_SCREEN_VIDEO_PROPOSED = "upgradeScreenVideoProposed";
        public const string UI_NAME_UPGRADE_SCREEN_VIDEO_WATCHED = "upgradeScreenVideoWatched";
        public const string UI_NAME_CREDITS_SUPPORT = "creditsSupport";
        public const string UI_NAME_DAILY_REWARD_VIDEO_PROPOSED = "dailyRewardVideoProposed";
        public const string UI_NAME_DAILY_REWARD_VIDEO_WATCHED = "dailyRewardVideoWatched";
        public const string UI_NAME_SECTOR_MAP_SPEND_CAPSULES = "sectorMapSpendCapsules";
        /// <summary>
        /// The four tutorial values shorten Tutorial to "Tuto" and differ only by Warp or Credit
        /// and the trailing digit. A search of the data has to use "sectorMapTuto", not the
        /// constant wording.
        /// </summary>
        public const string UI_NAME_SECTOR_MAP_TUTORIAL_WARP_STEP_1 = "sectorMapTutoWarpStep1";
        public const string UI_NAME_SECTOR_MAP_TUTORIAL_WARP_STEP_2 = "sectorMapTutoWarpStep2";
        public const string UI_NAME_SECTOR_MAP_TUTORIAL_CREDIT_STEP_1 = "sectorMapTutoCreditStep1";
        public const string UI_NAME_SECTOR_MAP_TUTORIAL_CREDIT_STEP_2 = "sectorMapTutoCreditStep2";
        /// <summary>
        /// Show, open and close of the same screen are three separate names rather than one name
        /// plus an action parameter, so each needs its own constant.
        /// </summary>
        public const string UI_NAME_HOME_NEW_SHIP_SCREEN_SHOW = "homeNewShipScreenShow";
        public const string UI_NAME_HOME_NEW_SHIP_SCREEN_OPEN = "homeNewShipScreenOpen";
        public const string UI_NAME_HOME_NEW_SHIP_SCREEN_CLOSE = "homeNewShipScreenClose";
        public const string UI_NAME_HOME_MORE_APPS = "homeMoreApps";
        public const string UI_NAME_SHOP_SELECT_SHIP = "shopSelectShip";
        public const string UI_NAME_SHOP_CLICK_IAP_DETAILS = "shopClickIapDetails";
        public const string UI_NAME_SHOP_PURCHASE_IAP = "shopPurchaseIap";
        public const string UI_NAME_SHOP_HOME = "shopHome";
        public const string UI_NAME_IAP_DETAILS_RETURN = "iapDetailsReturn";
        public const string UI_NAME_IAP_DETAILS_SELECT_ABILITY = "iapDetailsSelectAbility";
        public const string UI_NAME_IAP_DETAILS_SELECT_SHIP = "iapDetailsSelectShip";
        public const string UI_NAME_IAP_DETAILS_PURCHASE_IAP = "iapDetailsPurchaseIap";
        public const string UI_NAME_IAP_DETAILS_HARD_CURRENCY_PURCHASE = "iapDetailsHardCurrencyPurchase";
        public const string UI_NAME_SELECT_SHIP_COINS = "selectShipCoins";
        public const string UI_NAME_HOME_SPECIAL_OFFER_SHOWN = "homeSpecialOfferShown";
        public const string UI_NAME_HOME_SPECIAL_OFFER_CLICKED = "homeSpecialOfferClicked";
        public const string UI_NAME_OPTIONS_CHANGE_TOUCH_TYPE = "optionsChangeTouchType";
        public const string UI_NAME_OPTIONS_CHANGE_TOUCH_INTENSITY = "optionsChangeTouchIntensity";
        /// <summary>
        /// The CLOUD_RESTORE group goes out under a "save" prefix, not "cloudRestore": for example,
        /// UI_NAME_CLOUD_RESTORE_SHOW is sent as "saveMenuShown" and
        /// UI_NAME_CLOUD_RESTORE_AUTOMATICALLY as "saveCloudRestored".
        /// </summary>
        public const string UI_NAME_CLOUD_RESTORE_SHOW = "saveMenuShown";
        public const string UI_NAME_CLOUD_RESTORE_AUTOMATICALLY = "saveCloudRestored";
        public const string UI_NAME_CLOUD_RESTORE_LOCAL_SELECT = "saveLocalSelect";
        public const string UI_NAME_CLOUD_RESTORE_LOCAL_CONFIRM = "saveLocalConfirm";
        public const string UI_NAME_CLOUD_RESTORE_LOCAL_CANCEL = "saveLocalCancel";
        public const string UI_NAME_CLOUD_RESTORE_CLOUD_SELECT = "saveCloudSelect";
        public const string UI_NAME_CLOUD_RESTORE_CLOUD_CONFIRM = "saveCloudConfirm";
        public const string UI_NAME_CLOUD_RESTORE_CLOUD_CANCEL = "saveCloudCancel";
        public const string UI_NAME_SHIP_CREDITS_ALERT_QUIT = "shipCreditsAlertQuit";
        /// <summary>
        /// The value drops the Button word from the constant name and is just
        /// "shipCreditsAlertShop".
        /// </summary>
        public const string UI_NAME_SHIP_CREDITS_ALERT_SHOP_BUTTON = "shipCreditsAlertShop";
        public const string UI_NAME_SHIP_CREDITS_ALERT_SHOWN = "shipCreditsAlertShown";
        #endregion

        #region Events
        /// <summary>
        /// Eleven event constants, each with a distinct value, unlike the Parameters region below,
        /// where some values repeat.
        /// </summary>
        public const string EVENT_CLOUD = "cloud";
        public const string EVENT_NEW_PLAYER = "newPlayer";
        public const string EVENT_GAME_STARTED = "gameStarted";
        public const string EVENT_CLIENT_DEVICE = "clientDevice";
        public const string EVENT_TRANSACTION = "transaction";
        public const string EVENT_SOCIAL_CONNECT = "socialConnect";
        /// <summary>
        /// The BASIC_ part of the name is not in the value, which is plain "missionStarted",
        /// matching "missionCompleted" below.
        /// </summary>
        public const string EVENT_BASIC_MISSION_STARTED = "missionStarted";
        public const string EVENT_BASIC_MISSION_COMPLETED = "missionCompleted";
        public const string EVENT_UPGRADE_SHIP = "upgradeShip";
        public const string EVENT_UI_INTERACTION = "uiInteraction";
        public const string EVENT_UNLOCK_SECTOR = "unlockSector";
        #endregion

        #region Parameters

        /// <summary>
        /// Only the three UI keys begin with a capital letter. C# string comparison is
        /// case-sensitive by default, so "UIName" and "uiName" would count as different keys
        /// wherever keys are compared.
        /// </summary>
        public const string PARAMETER_UI_NAME = "UIName"; 
        public const string PARAMETER_UI_ACTION = "UIAction";
        public const string PARAMETER_UI_TYPE = "UIType";
        public const string PARAMETER_MISSION_ID = "missionID";
        public const string PARAMETER_MISSION_NAME = "missionName";
        public const string PARAMETER_SHIP_ID = "shipID";
        /// <summary>
        /// Has the same value as PARAMETER_ABILITY_ID, so both constants produce the key
        /// "abilityID" and the data cannot show which one was used.
        /// </summary>
        public const string PARAMETER_SHIP_ABILITY_ID = "abilityID";
        public const string PARAMETER_ACCOUNT_CREATION_DATE = "accountCreationDate";
        public const string PARAMETER_AGE = "age";
        public const string PARAMETER_GENDER = "gender";
        public const string PARAMETER_USER_LOCALE = "userLocale";
        public const string PARAMETER_CLIENT_VERSION = "clientVersion";
        public const string PARAMETER_DEVICE_NAME = "deviceName";
        public const string PARAMETER_DEVICE_TYPE = "deviceType";
        public const string PARAMETER_HARDWARE_VERSION = "hardwareVersion";
        public const string PARAMETER_OPERATING_SYSTEM = "operatingSystem";
        public const string PARAMETER_OPERATING_SYSTEM_VERSION = "operatingSystemVersion";
        public const string PARAMETER_TIMEZONE_OFFSET = "timezoneOffset";
        public const string PARAMETER_USER_LANGUAGE = "userLanguage";
        /// <summary>
        /// PARAMETER_NEW_SHIP_SCREEN_PRODUCT_ID and PARAMETER_SHOP_PRODUCT_ID hold this same
        /// "productID" value, so three separate constants all yield one key.
        /// </summary>
        public const string PARAMETER_TRANSACTION_PRODUCT_ID = "productID";
        public const string PARAMETER_PRODUCTS_RECEIVED = "productsReceived";
        public const string PARAMETER_ITEM = "item";
        public const string PARAMETER_ITEMS = "items";
        public const string PARAMETER_REAL_CURRENCY = "realCurrency";
        public const string PARAMETER_REAL_CURRENCY_AMOUNT = "realCurrencyAmount";
        public const string PARAMETER_REAL_REAL_CURRENCY_TYPE = "realCurrencyType";
        /// <summary>
        /// The item amount, name and type values leave out the PRODUCTS_RECEIVED part of their
        /// constant names and are just "itemAmount", "itemName" and "itemType".
        /// </summary>
        public const string PARAMETER_PRODUCTS_RECEIVED_ITEM_AMOUNT = "itemAmount";
        public const string PARAMETER_PRODUCTS_RECEIVED_ITEM_NAME = "itemName";
        public const string PARAMETER_PRODUCTS_RECEIVED_ITEM_TYPE = "itemType";
        public const string PARAMETER_ABILITY_ID = "abilityID";
        public const string PARAMETER_ABILITY_UPGRADE_STEP = "abilityUpgradestep";
        public const string PARAMETER_UPGRADE_COST = "upgradeCost";
        public const string PARAMETER_INSTANT_UPGRADE_COST = "instantUpdgradeCost";
        public const string PARAMETER_SOUND_STATE = "soundState";
        public const string PARAMETER_NOTIFICATION_STATE = "notificationState";
        public const string PARAMETER_LANGUAGE_STATE = "languageState";
        public const string PARAMETER_FACEBOOK_STATE = "facebookState";
        public const string PARAMETER_USER_SCORE = "userScore";
        public const string PARAMETER_NB_FIRERATE_PICKUP = "nbFireratePickup";
        public const string PARAMETER_NB_ABILITY_A_USED = "nbAbilityAUsed";
        public const string PARAMETER_NB_ABILITY_B_USED = "nbAbilityBUsed";
        public const string PARAMETER_NB_ABILITY_C_USED = "nbAbilityCUsed";
        public const string PARAMETER_NB_ABILITY_D_USED = "nbAbilityDUsed";
        public const string PARAMETER_NB_TWIN_SHIP_ACTIVATED = "nbTwinShipActivated";
        public const string PARAMETER_COINS_BALANCE = "coinsBalance";
        public const string PARAMETER_COINS_COLLECTED = "coinsCollected";
        public const string PARAMETER_CAPSULE_BALANCE = "capsuleBalance";
        public const string PARAMETER_CREDITS_BALANCE = "creditsBalance";
        public const string PARAMETER_CREDITS_COLLECTED = "creditsCollected";
        public const string PARAMETER_CAPSULE_COLLECTED = "capsuleCollected";
        public const string PARAMETER_CAPSULE_SPENT = "capsuleSpent";
        public const string PARAMETER_CONTINUE_COINS = "continueCoins";
        /// <summary>
        /// The constant says SHOWN but the value says "Proposed", so this count appears in the data
        /// as "nbContinueVideoProposed".
        /// </summary>
        public const string PARAMETER_NB_CONTINUE_VIDEO_SHOWN = "nbContinueVideoProposed";
        public const string PARAMETER_NB_CONTINUE_VIDEO_WATCHED = "nbContinueVideoWatched";
        /// <summary>
        /// Shares the value "moreCoinsVideoShown" with PARAMETER_MORE_COINS_VIDEO_SHOW further
        /// down, so either constant produces the same key.
        /// </summary>
        public const string PARAMETER_MORE_COINS_VIDEO_SHOWN = "moreCoinsVideoShown";
        public const string PARAMETER_MORE_COINS_VIDEO_WATCHED = "moreCoinsVideoWatched";
        public const string PARAMETER_SCORE_SHARE = "scoreShare";
        public const string PARAMETER_INITIAL_SECTOR = "initialSector";
        public const string PARAMETER_COINS_HYPERSPACE = "coinsHyperspace";
        public const string PARAMETER_COINS_ENEMIES = "coinsEnemies";
        /// <summary>
        /// A composite format string: string.Format(PARAMETER_NB_ENEMY_TYPE_KILLED, "Bees") gives
        /// "nbBeesKilled". The argument is inserted as-is, so its casing becomes part of the key.
        /// Calling string.Format on it with no argument throws FormatException.
        /// </summary>
        public const string PARAMETER_NB_ENEMY_TYPE_KILLED = "nb{0}Killed";
        /// <summary>
        /// A fixed copy of what the format above gives for "Bees". It does not depend on that
        /// format, so changing one leaves the other as it was.
        /// </summary>
        public const string PARAMETER_BEE_ENEMY_TYPE_KILLED = "nbBeesKilled";
        public const string PARAMETER_IS_TUTORIAL = "isTutorial";
        public const string PARAMETER_SECTOR_REACHED = "sectorReached";
        public const string PARAMETER_MORE_COINS_VIDEO_SHOW = "moreCoinsVideoShown";
        /// <summary>
        /// Shown and clicked keys come in pairs: this one goes with
        /// PARAMETER_PURCHASE_SHIP_CLICKED, and the upgrade-button pair sits between them.
        /// </summary>
        public const string PARAMETER_PURCHASE_SHIP_SHOWN = "purchaseShipShown";
        public const string PARAMETER_UPGRADE_BUTTON_SHOWN = "upgradeButtonShown";
        public const string PARAMETER_UPGRADE_BUTTON_CLICKED = "upgradeButtonClicked";
        public const string PARAMETER_PURCHASE_SHIP_CLICKED = "purchaseShipClicked";
        public const string PARAMETER_TRANSACTION_ID = "transactionID";
        public const string PARAMETER_TRANSACTION_NAME = "transactionName";
        public const string PARAMETER_TRANSACTION_TYPE = "transactionType";
        public const string PARAMETER_TRANSACTION_SERVER = "transactionServer";
        public const string PARAMETER_PRODUCTS_SPENT = "productsSpent";
        public const string PARAMETER_SOCIAL_PLATFORM = "socialPlatform";
        public const string PARAMETER_TRANSACTION_RECEIPT = "transactionReceipt";
        public const string PARAMETER_TRANSACTION_RECEIPT_SIGNATURE = "transactionReceiptSignature";
        public const string PARAMETER_SECTOR_REACHED_PROGRESSION_PERCENT = "sectorReachedProgressionPercent";
        public const string PARAMETER_NEW_SHIP_SCREEN_PRODUCT_ID = "productID";
        public const string PARAMETER_SHOP_PRODUCT_ID = "productID";
        public const string PARAMETER_NB_MAPLE_SPAWNED = "nbMapleSpawned";
        public const string PARAMETER_NB_TIMES_PAUSED = "nbTimesPaused";
        /// <summary>
        /// MAPLE in these constant names is sent as "Credit": this value is
        /// "initialSectorCreditAvailable", and the next is "nbCreditsAvailable".
        /// </summary>
        public const string PARAMETER_INITIAL_SECTOR_MAPLE_AVAILABLE = "initialSectorCreditAvailable";
        public const string PARAMETER_TOTAL_MAPLES_AVAILABLE = "nbCreditsAvailable";
        public const string PARAMETER_SECTOR_ID = "sectorID";
        public const string PARAMETER_UNLOCK_SECTOR_COST = "unlockSectorCost";
        public const string PARAMETER_TOUCH_TYPE = "touchType";
        public const string PARAMETER_TOUCH_INTENSITY = "touchIntensity";
        /// <summary>
        /// These continue keys do not repeat their constant wording. For example,
        /// PARAMETER_TOTAL_COINS_PAID_TO_CONTINUE is sent as "totalCoinsUsed" and
        /// PARAMETER_TOTAL_CONTINUES_USED as "totalContinueUsed".
        /// </summary>
        public const string PARAMETER_NB_CONTINUES_WITH_COINS = "nbContinueCoinsUsed";
        public const string PARAMETER_TOTAL_COINS_PAID_TO_CONTINUE = "totalCoinsUsed";
        public const string PARAMETER_TOTAL_CONTINUES_USED = "totalContinueUsed";
        /// <summary>
        /// Warp video keys follow the same proposed/watched split as the upgrade-screen and
        /// daily-reward UI names above.
        /// </summary>
        public const string PARAMETER_WARP_VIDEO_PROPOSED = "warpVideoProposed";
        public const string PARAMETER_WARP_VIDEO_WATCHED = "warpVideoWatched";
        public const string PARAMETER_CLOUD_CONNECTED = "cloudConnected";
        public const string PARAMETER_CLOUD_SAVED = "cloudSaved";
        #endregion
    }
}
