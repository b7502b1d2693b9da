// Part of the Prime31 IAP stand-in: a product as the store describes it.
namespace Prime31
{
    public class IAPProduct
    {
        public string productId;
        public string price;
        public string currencyCode;
    }
}
