// Stand-in for the platform billing service (App Store / Google Play in-app purchases) behind TordeRel.InAppStore.
// The store is reachable, but nobody pays here: every purchase fails (OnProductPurchase_Failed). Only a test's own call to
// LetNextPurchaseSucceedForTest() makes the next purchase succeed (OnProductPurchase_Success). Purchase requests and
// product-info refreshes are recorded and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.InAppStore
{
	public class InAppStore : SingletonMonoBehaviour<InAppStore>
	{
		public static event Action<InAppStoreProduct, InAppStorePurchaseInfo> OnProductPurchase_Success;
		public static event Action<InAppStoreProduct, string> OnProductPurchase_Failed;
		/// <summary>Never raised: nobody cancels a purchase here.</summary>
		public static event Action<InAppStoreProduct> OnProductPurchase_Cancelled;

		public List<string> purchaseRequests = new List<string>();
		public int productInfoUpdates;

		private readonly InAppStoreImplementationFeatures _features = new InAppStoreImplementationFeatures();
		private bool _nextPurchaseSucceedsForTest;

		public bool IsAccessible()
		{
			return true;
		}

		/// <summary>The features of the billing back end; null while there is no store object.</summary>
		public static InAppStoreImplementationFeatures GetSupportedFeatures()
		{
			return DoesInstanceExist() ? Instance._features : null;
		}

		public static void UpdateProductInfos()
		{
			if (!DoesInstanceExist()) return;
			Instance.productInfoUpdates++;
			Debug.Log("InAppStore: product infos requested");
		}

		public void Purchase(string productId)
		{
			purchaseRequests.Add(productId);
			var product = new InAppStoreProduct(productId);
			if (_nextPurchaseSucceedsForTest)
			{
				_nextPurchaseSucceedsForTest = false;
				Debug.Log("InAppStore: purchase of " + productId + " succeeded (test)");
				if (OnProductPurchase_Success != null) OnProductPurchase_Success(product, new InAppStorePurchaseInfo());
				return;
			}
			const string error = "payment not made";
			Debug.Log("InAppStore: purchase of " + productId + " failed: " + error);
			if (OnProductPurchase_Failed != null) OnProductPurchase_Failed(product, error);
		}

		/// <summary>For tests only: the next purchase on this store succeeds.</summary>
		public static void LetNextPurchaseSucceedForTest()
		{
			Instance._nextPurchaseSucceedsForTest = true;
		}
	}
}
