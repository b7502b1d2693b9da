// Stand-in for the user acquisition service: prints what it would send.
using UnityEngine;

namespace Pelsara.Implementation.UserAcquisition.AppFlyerSDK
{
    public class AppFlyerProvider
    {
        /// <summary>
        /// Callers pass the product ID first, then the purchase details in their own order.
        /// </summary>
        public void RecordPurchase(string productId, string detail1, string detail2, string detail3)
        {
            Debug.Log(string.Format("AppFlyer: purchase {0} {1} {2} {3}", productId, detail1, detail2, detail3));
        }
    }
}
