/*
 * Shop screen that collects its category sections once the in-app purchase controller exists. A
 * static entry point switches the UI manager to the shop and scrolls to a requested category.
 * While the screen is shown, the player ship is hidden, the purchase controller initializes
 * products and the currency display hides its coin button. Hiding the screen brings the ship back.
 * The menu button records analytics and returns to Menu.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Shop
{
    public class ShopScreen : UIBaseScreen, IOnScreenInitialize
    {
        [SerializeField]
        private Button menuButton;

        [SerializeField]
        private MenuCurrencyDisplay menuCoinDisplay;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private Pelsara.Galaga.Utility.ScrollRectFocus scrollRectFocus;
        private ServiceReference<UIManager> uiManagerService = new ServiceReference<UIManager>();
        private ServiceReference<InAppPurchaseController> inAppPurchaseController = new ServiceReference<InAppPurchaseController>();
        private ServiceReference<GameplayController> gameplayController = new ServiceReference<GameplayController>();
        protected ServiceReference<DeltaDnaGameAnalytic> gameAnalyticsService = new ServiceReference<DeltaDnaGameAnalytic>(); 
        private List<ShopCategoryUI> shopCategories = new List<ShopCategoryUI>();

        public void OnScreenInitialize(UIBaseScreen baseScreen)
        {
            // Initialize runs inside the wait callback, so categories are not collected before the
            // purchase controller instance exists.
            inAppPurchaseController.WaitForInstance((controller) =>
            {
                Initialize();
            });
        }
        
        private void Initialize()
        {
            menuButton.onClick.AddListener(OnMenuClick);
            shopCategories.Clear();
            // Only active direct children of the scroll content that carry a ShopCategoryUI are
            // kept. Inactive sections are never initialized, and Focus cannot find them.
            for (int i = 0; i < scrollRect.content.transform.childCount; i++)
            {
                if (scrollRect.content.transform.GetChild(i).gameObject.activeSelf)
                {
                    ShopCategoryUI category = scrollRect.content.transform.GetChild(i).GetComponent<ShopCategoryUI>();
                    if (category != null)
                    {
                        shopCategories.Add(category);
                        category.Initialize();
                    }
                }
            }
        }

        public static void ShowShopScreen(ShopCategory shopCategory)
        {
            GetAndShowShopScreen().Focus(shopCategory);
        }

        private static ShopScreen GetAndShowShopScreen()
        {
            UIManager uiManager = ServiceLocator.Instance.GetService<UIManager>();
            // The screen is fetched by name before the switch, and the cast gives null if the
            // screen with that name is not a ShopScreen.
            var screen = uiManager.GetScreenByName("ShopScreen");
            uiManager.ChangeScreenTo("ShopScreen");
            return screen as ShopScreen;
        }
        
        private void Focus(ShopCategory shopCategory)
        {
            if (shopCategory == ShopCategory.None)
            {
                Debug.LogWarning("Cannot focus on shopCategory.None!");
                return;
            }
            // First throws when no collected category matches, for example when the matching
            // section was inactive at initialization.
            var foundShopCategory = shopCategories.First((category) => category.ProductCategory == shopCategory);
            scrollRectFocus.Focus(foundShopCategory.GetComponent<RectTransform>());
        }

        public override void Show()
        {
            base.Show();
            // The player ship stays hidden until Hide re-enables it, so each Show needs a matching
            // Hide.
            gameplayController.Reference.Player.gameObject.SetActive(false);
            inAppPurchaseController.Reference.InitProducts();
            menuCoinDisplay.ChangeVisibility(MenuCurrencyDisplay.VisibilityType.VisibleNoCoinButton);
        }
        
        public override void Hide()
        {
            base.Hide();
            gameplayController.Reference.Player.gameObject.SetActive(true);
        }

        private void OnMenuClick()
        {
            gameAnalyticsService.Reference.RecordUIButtonEvent("shopHome");
            uiManagerService.Reference.ChangeScreenTo("Menu");
        }
    }
}
