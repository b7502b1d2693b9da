// Part of the Prime31 Google billing stand-in: a purchase as Google Play reports it.
namespace Prime31
{
    public class GooglePurchase
    {
        public enum GooglePurchaseState
        {
            Purchased
        }

        public string productId;
        public string orderId;
        public string originalJson;
        public string signature;
        public GooglePurchaseState purchaseState;
    }
}
