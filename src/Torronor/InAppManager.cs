/*
 * Singleton in-app purchase manager over OpenIAB, set up here for the Google Play store only.
 * Enabling the component subscribes its handlers to OpenIABEventManager events, and disabling it
 * unsubscribes them. Start maps each Android SKU and initializes billing. PurchaseProduct stores a
 * callback that the purchase success or failure handler later calls. Every successful purchase is
 * consumed right away, so each product can be bought again, and the other handlers only write to
 * the log.
 */
using System;
using System.Collections.Generic;
using OnePF;
using UnityEngine;

namespace Torronor
{
    public class PurchaseCallBack
    {
        public bool success;
    }

    public class InAppManager : Singleton<InAppManager>
    {
        bool _isInitialized;
        System.Action<PurchaseCallBack> inAppCallback;

        public string lincenseKey;
        public List<string> skuListAndroid;
        public List<string> skuListIOS;
        public List<string> skuListWP;

        /// <summary>
        /// Pairs with OnDisable. Without the removal there, a disabled or destroyed manager would
        /// still receive these static events.
        /// </summary>
        void OnEnable()
        {
            OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
            OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
            OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
            OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
            OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
            OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
            OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
            OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        }

        void OnDisable()
        {
            OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
            OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
            OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
            OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
            OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
            OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
            OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
            OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
        }

        void Start()
        {
            foreach (var sku in skuListAndroid)
            {
                // Each SKU maps to the same Google store SKU, so callers use the store ID
                // unchanged.
                OpenIAB.mapSku(sku, OpenIAB_Android.STORE_GOOGLE, sku);
            }

            var options = new Options();
            // Purchases are checked against the key in storeKeys, which comes from lincenseKey.
            // The store that installed the app is tried first, then the best fit among
            // availableStoreNames.
            options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
            options.prefferedStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
            options.availableStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
            options.storeKeys = new Dictionary<string, string>
            {
                {OpenIAB_Android.STORE_GOOGLE, lincenseKey}
            };
            options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
            OpenIAB.init(options);
        }

        public void QueryInventory(string[] skus)
        {
            OpenIAB.queryInventory(skus);
        }

        /// <summary>
        /// Only one callback is held. A new non-null callback replaces the old one, while a null
        /// callback keeps the previous one, which then receives this purchase's result. The stored
        /// callback is never cleared after use.
        /// </summary>
        public void PurchaseProduct(string sku, Action<PurchaseCallBack> callback)
        {
            if (callback != null)
            {
                inAppCallback = callback;
            }
            // No developer payload is sent with the purchase.
            OpenIAB.purchaseProduct(sku, string.Empty);
        }

        public void ConsumeProduct(Purchase purchase)
        {
            OpenIAB.consumeProduct(purchase);
        }

        public void ConsumeProduct(string sku)
        {
            OpenIAB.consumeProduct(Purchase.CreateFromSku(sku));
        }

        void billingSupportedEvent()
        {
            _isInitialized = true;
            Debug.Log(EncryptManager.decode("FBxCGAEHSTIbGAYaXAANDWsXCwYC"));
        }

        void billingNotSupportedEvent(string error)
        {
            Debug.Log(EncryptManager.decode("FBxCGAEHSS8BHCUAXgQHG1oECi0AEEAAUkk=") + error);
        }

        void queryInventorySucceededEvent(Inventory inventory)
        {
            Debug.Log(EncryptManager.decode("BwBLBhEgQBcLBgIaXA07HE0CCw0SEEoxHgxAFVRI") + inventory);
        }

        void queryInventoryFailedEvent(string error)
        {
            Debug.Log(EncryptManager.decode("BwBLBhEgQBcLBgIaXA0uCEcNCwwzA0saHFMO") + error);
        }

        /// <summary>
        /// The callback runs first and consumption follows, so the item is consumed whatever the
        /// callback did. Consumption results only reach the log.
        /// </summary>
        void purchaseSucceededEvent(Purchase purchase)
        {
            Debug.Log(EncryptManager.decode("BgBcFwAIXQQ9HRUWSxEMDEokGA0YARRU") + purchase);
            if (inAppCallback != null)
            {
                var cb = new PurchaseCallBack();
                cb.success = true;
                inAppCallback(cb);
            }
            ConsumeProduct(purchase);
        }

        /// <summary>
        /// Failure reaches the same callback with success set to false. The error code is dropped
        /// and only the message is logged.
        /// </summary>
        void purchaseFailedEvent(int errorCode, string errorMessage)
        {
            Debug.Log(EncryptManager.decode("BgBcFwAIXQQoCR8ZSxAtH0sPGlJW") + errorMessage);
            if (inAppCallback != null)
            {
                var cb = new PurchaseCallBack();
                cb.success = false;
                inAppCallback(cb);
            }
        }

        void consumePurchaseSucceededEvent(Purchase purchase)
        {
            Debug.Log(EncryptManager.decode("FRpABx0ESzEbGhUdTwcNOlsCDQ0TEUsQLR9LDxpSVg==") + purchase);
        }

        void consumePurchaseFailedEvent(string error)
        {
            Debug.Log(EncryptManager.decode("FRpABx0ESzEbGhUdTwcNL08IAg0SMFgRBh0UQQ==") + error);
        }
    }
}
