// Part of the Prime31 Google billing stand-in: the billing events; the unpaid store never reports a purchase.
using System;

namespace Prime31
{
    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;

        public static event Action<string, int> purchaseFailedEvent;
    }
}
