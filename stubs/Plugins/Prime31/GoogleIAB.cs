// Stand-in for the Prime31 Google Play billing plugin, written for this project: no store is
// reached and nothing is sold. A purchase answers unpaid through purchaseFailedEvent; only a
// test's own call to AnswerPaidInTests makes it answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() { return "GooglePurchase " + productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
    }

    public static class Utils
    {
        public static void logObject(object obj) { Debug.Log(obj == null ? "null" : obj.ToString()); }
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string, int> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void PurchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
        internal static void PurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
        internal static void ConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
    }

    public static class GoogleIAB
    {
        static bool answerPaid;

        /// <summary>For tests only: the next purchases answer paid.</summary>
        public static void AnswerPaidInTests(bool paid) { answerPaid = paid; }

        /// <summary>
        /// init raises neither billingSupportedEvent nor billingNotSupportedEvent here, while
        /// Prime31 raises one of them once billing setup ends.
        /// </summary>
        public static void init(string publicKey) { Debug.Log("GoogleIAB.init"); }
        public static void enableLogging(bool shouldEnable) { }
        public static void setAutoVerifySignatures(bool shouldVerify) { }

        /// <summary>
        /// The answer arrives inside this call, before purchaseProduct returns, with no store
        /// dialog. Prime31 answers later, after Google Play's purchase flow.
        /// </summary>
        public static void purchaseProduct(string sku)
        {
            Debug.Log("GoogleIAB.purchaseProduct: " + sku + (answerPaid ? " (paid)" : " (unpaid)"));
            if (answerPaid) GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
            else GoogleIABManager.PurchaseFailed("User canceled", 1);
        }

        public static void consumeProduct(string sku)
        {
            GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku });
        }
    }
}
