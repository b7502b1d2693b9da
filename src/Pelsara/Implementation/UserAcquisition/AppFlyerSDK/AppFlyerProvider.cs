// Stand-in for the user acquisition service: prints what it would send.
using UnityEngine;

namespace Pelsara.Implementation.UserAcquisition.AppFlyerSDK
{
    public class AppFlyerProvider
    {
        public void RecordPurchase(string productId, string price, string currency, string transactionId)
        {
            Debug.Log(string.Format("AppFlyer: purchase {0} {1} {2} {3}", productId, price, currency, transactionId));
        }
    }
}
