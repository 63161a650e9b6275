using System;
using UnityEngine;
using TordeRel.InAppStore;

/// <summary>
/// The game's in-app store: purchases through the platform store, results as parameterless events.
/// </summary>
[AddComponentMenu("TordeRel/Bridge/Store/BridgeConstructorInAppStore")]
public class BridgeConstructorInAppStore : InAppStore
{
	/// <summary>
	/// The platform store shows its own purchase and result dialogues.
	/// </summary>
	public bool inAppStoreSupportsNativeDialogues = true;

	public event Action MyPurchaseSucceeded;
	public event Action MyPurchaseFailed;
	public event Action MyPurchaseCancelled;

	public static BridgeConstructorInAppStore CastedInstance()
	{
		return (BridgeConstructorInAppStore)Instance;
	}

	protected override void Awake()
	{
		base.Awake();
		OnProductPurchase_Success += _OnPurchaseSucceeded;
		OnProductPurchase_Failed += _OnPurchaseFailed;
		OnProductPurchase_Cancelled += _OnPurchaseCancelled;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		OnProductPurchase_Success -= _OnPurchaseSucceeded;
		OnProductPurchase_Failed -= _OnPurchaseFailed;
		OnProductPurchase_Cancelled -= _OnPurchaseCancelled;
	}

	public void PurchaseWithDialog(string productId)
	{
		Debug.Log("Purchasing " + productId);
		Purchase(productId);
	}

	private void _OnPurchaseSucceeded(InAppStoreProduct product, InAppStorePurchaseInfo info)
	{
		if (MyPurchaseSucceeded != null) {
			MyPurchaseSucceeded();
		}
	}

	private void _OnPurchaseFailed(InAppStoreProduct product, string error)
	{
		Debug.Log("Purchase of " + product.productId + " failed: " + error);
		if (MyPurchaseFailed != null) {
			MyPurchaseFailed();
		}
	}

	private void _OnPurchaseCancelled(InAppStoreProduct product)
	{
		Debug.Log("Purchase of " + product.productId + " cancelled");
		if (MyPurchaseCancelled != null) {
			MyPurchaseCancelled();
		}
	}
}
