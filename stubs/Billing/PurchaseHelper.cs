// Stand-in for the store's billing. No store is reached: a purchase answers unpaid (onError),
// and the store holds nothing as bought. Only a test may set answerPaidForTests; then a purchase
// succeeds and the item counts as bought.
using System;
using System.Collections.Generic;

namespace EscapeEngine
{
    public class PurchaseHelper
    {
        public bool answerPaidForTests;

        private readonly HashSet<PurchaseIDType> _purchased = new HashSet<PurchaseIDType>();

        public void MakePurchase(PurchaseIDType purchaseType, Action onSuccess, Action onError, Action onCancel)
        {
            if (!answerPaidForTests)
            {
                onError();
                return;
            }
            _purchased.Add(purchaseType);
            onSuccess();
        }

        public bool IsItemPurchased(PurchaseIDType purchaseType)
        {
            return _purchased.Contains(purchaseType);
        }
    }
}
