/*
 * Abstract base for a home-screen offer button. Subclasses supply the product and the availability
 * rule. The base wires the required Button's click to OnButtonClick in Awake, and it records shown
 * and clicked analytics events tagged with the product ID. Show and Hide only toggle the
 * GameObject; the offer controller decides which one to call.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.GameAnalytic;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    [RequireComponent(typeof (Button))]
    public abstract class SpecialOffer : MonoBehaviour
    {
        private Button button;
        protected abstract ProductID ProductId { get; }

        private ServiceReference<DeltaDnaGameAnalytic> gameAnalyticsService = new ServiceReference<DeltaDnaGameAnalytic>();

        public void Awake()
        {
            button = GetComponent<Button>();
            // Subclass overrides are reached through this listener, and the overrides shown here
            // call the base first, so the clicked event fires before any navigation.
            button.onClick.AddListener(OnButtonClick);
        }

        private void OnDestroy()
        {
            button.onClick.RemoveAllListeners();
        }
        
        public abstract bool IsAvailable();
        
        protected virtual void OnButtonClick()
        {
            FireClickedAnalytics();
        }
        
        public void Show()
        {
            gameObject.SetActive(true);
            gameAnalyticsService.Reference.RecordUIFlagEvent("homeSpecialOfferShown", "productID", ProductId.ToString());
        }

        public void Hide()
        {
           gameObject.SetActive(false);
        }
        
        protected void FireClickedAnalytics()
        {
            gameAnalyticsService.Reference.RecordUIButtonEvent("homeSpecialOfferClicked", "productID", ProductId.ToString());
        }
    }
}
