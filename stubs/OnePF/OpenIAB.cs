// Stand-in for OpenIAB (OnePF) billing: the store is there, but no purchase is ever paid.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "google";
	}

	public class Purchase
	{
		public string Sku { get; private set; }

		public static Purchase CreateFromSku(string sku) { return new Purchase { Sku = sku }; }

		public override string ToString() { return "purchase " + Sku; }
	}

	public class Inventory
	{
		public override string ToString() { return "no purchases"; }
	}

	public static class OpenIAB
	{
		public static void mapSku(string sku, string storeName, string storeSku) { }

		/// <summary>
		/// The options are ignored and billingSupportedEvent fires at once, inside the call;
		/// OpenIAB reports later and may raise billingNotSupportedEvent.
		/// </summary>
		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }

		/// <summary>
		/// Always reports an empty inventory at once; queryInventoryFailedEvent never fires.
		/// </summary>
		public static void queryInventory(string[] skus) { OpenIABEventManager.QueryInventorySucceeded(new Inventory()); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.PurchaseFailed(1, "purchase not paid: " + sku);
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.ConsumePurchaseFailed("not owned: " + purchase.Sku);
		}
	}

	public class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }

		internal static void QueryInventorySucceeded(Inventory inventory)
		{
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory);
		}

		internal static void PurchaseFailed(int code, string message)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(code, message);
		}

		internal static void ConsumePurchaseFailed(string error)
		{
			if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
		}
	}
}
