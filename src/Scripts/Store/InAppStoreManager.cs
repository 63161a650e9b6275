using System;
using UnityEngine;
using TordeRel.InAppStore;

/// <summary>
/// The credits economy and the state of the in-app store: unlocking free build mode with ingame credits,
/// credits per package, and the rewards of completed purchases.
/// </summary>
[AddComponentMenu("TordeRel/Bridge/Store/InAppStoreManager")]
public class InAppStoreManager : SingletonMonoBehaviour<InAppStoreManager>
{
	/// <summary>
	/// The products of the store, the names are the product ids.
	/// </summary>
	public enum Product { UnlockFreeBuildMode, Dlc1, Dlc1SmallCreditsPackage, Dlc1LargeCreditsPackage }

	/// <summary>
	/// Free build mode of the whole game, only set by its purchase.
	/// </summary>
	public static bool freeBuildModeUnlocked = false;
	public static bool inAppStoreEnabled = true;
	public static bool inAppCoinPurchasesEnabled = true;

	/// <summary>
	/// Never raised: the credits per package do not change here.
	/// </summary>
	public event Action CreditsPerPackageChanged;

	public int freeBuildModeCostPerLevel = 5;

	public int creditsPerDlc1SmallCreditsPackage = 20;
	public int creditsPerDlc1LargeCreditsPackage = 60;

	#region MonoBehaviour
	protected override void Awake()
	{
		base.Awake();
		InAppStore.OnProductPurchase_Success += _OnProductPurchaseSuccess;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		InAppStore.OnProductPurchase_Success -= _OnProductPurchaseSuccess;
	}
	#endregion

	public int GetFreeBuildModeCostPerLevel()
	{
		return freeBuildModeCostPerLevel;
	}

	public void UnlockFreeBuildModeOfCurrentLevel()
	{
		PlayerProfile playerProfile = PlayerProfile.Instance;
		LevelProfile levelProfile = playerProfile.GetCurrentLevelProfile();
		if (levelProfile == null || LevelController.Instance.isFreeBuildModeEnabledInCurrentLevel) {
			return;
		}

		int cost = GetFreeBuildModeCostPerLevel();
		if (playerProfile.ingameCredits < cost) {
			Debug.Log("Not enough credits to unlock free build mode of the level: " + playerProfile.ingameCredits + " < " + cost);
			return;
		}

		levelProfile.freeBuildModeUnlocked.Set(1);
		PlayerProfile.AddIngameCredits(-cost);
		Debug.Log("Free build mode of the level unlocked for " + cost + " credits, credits left: " + playerProfile.ingameCredits);

		_NotifyFreeBuildModeUnlocked(Ingame.Instance.messageFreeBuildModeUnlocked);
	}

	public void DisableInAppStoreMenu()
	{
		var menu = FindObjectOfType(typeof(FreeBuildModeButtonHandler)) as FreeBuildModeButtonHandler;
		if (menu) {
			menu.FreeIngameInputLocks();
			Destroy(menu.gameObject);
		}

		var hintPanel = FindObjectOfType(typeof(TordeRel.HintSelectionPanel)) as TordeRel.HintSelectionPanel;
		if (hintPanel) {
			hintPanel.Close();
		}
	}

	private void _NotifyFreeBuildModeUnlocked(TutorialButtonHandler.TutorialElement message)
	{
		if (MaterialButtonsEnabler.DoesInstanceExist()) {
			MaterialButtonsEnabler.Instance.UpdateMaterialButtonsEnableState();
		}
		DisableInAppStoreMenu();
		Ingame.Instance.ShowMessageBox(message);
	}

	private void _OnProductPurchaseSuccess(InAppStoreProduct product, InAppStorePurchaseInfo info)
	{
		Product purchased;
		if (!Enum.TryParse(product.productId, out purchased)) {
			return;
		}

		switch (purchased) {
		case Product.UnlockFreeBuildMode:
			freeBuildModeUnlocked = true;
			if (Ingame.DoesInstanceExist()) {
				_NotifyFreeBuildModeUnlocked(Ingame.Instance.messageFreeBuildModeUnlockedGame);
			}
			break;
		case Product.Dlc1:
			// the credits of the DLC are given by the DLC splash screen
			SingletonMonoBehaviour<TordeRel.Dlc1>.Instance.SetAcquired();
			break;
		case Product.Dlc1SmallCreditsPackage:
			PlayerProfile.AddIngameCredits(creditsPerDlc1SmallCreditsPackage);
			break;
		case Product.Dlc1LargeCreditsPackage:
			PlayerProfile.AddIngameCredits(creditsPerDlc1LargeCreditsPackage);
			break;
		}
		Debug.Log("Purchased " + product.productId + ", credits: " + PlayerProfile.Instance.ingameCredits);
	}
}
