/*
 * Handles taps on the tile that buys all three bonus packs plus ad removal. If packs 1 to 3 are
 * already open and ads are off, a tap only refreshes the bonus menu. Otherwise the alert shows a
 * loading state and, once internet is confirmed, StartPurchase either restores what the store
 * already records as bought or starts an AllPacks purchase. The purchase helper's success, error
 * and cancel callbacks set the alert state, and success also unlocks all three packs and turns ads
 * off.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
public class AllInPackageUIClickController : MonoBehaviour 
	{
		public BonusMenuController bonusMenu;
		public AllInPackageUIController allIntUIController;
		public AlertUIController alert;
		UIPackageInState packageState;

		void OnClick() 
		{
			MonoSingleton<GameManager>.Instance.AudioManager.PlaySound("Tap the screen");
			if(IsAllPurchase())
			{
				if(bonusMenu!=null)
				{
						bonusMenu.CheckSceneState();
				}
				return;
			}
			
			alert.purchaseType =PurchaseIDType.AllPacks;
			alert.SetAlertState(UIMiniMenuState.state_Loading);
			MonoSingleton<GameManager>.Instance.IsInternetAvailable(()=>StartPurchase(), ()=>InternetErrorPurchaseCallback());
				

		}

		/// <summary>
		/// Ads count as part of the bundle, so open packs with ads still enabled are treated as not
		/// yet purchased.
		/// </summary>
		bool IsAllPurchase()
		{
				if(MonoSingleton<PackConfigManager>.Instance.GetPackByIndex(1).IsPackOpen
				&& MonoSingleton<PackConfigManager>.Instance.GetPackByIndex(2).IsPackOpen
				&& MonoSingleton<PackConfigManager>.Instance.GetPackByIndex(3).IsPackOpen
				   && !MonoSingleton<GameManager>.Instance.bIsAdsEnabled
				)
				{
						return true;
				}
				return false;
		}

		private void StartPurchase()
		{
			// This parses as (all four single items) || AllPacks, so owning every separate item or
			// owning the bundle restores the unlock without a new transaction.
			if(MonoSingleton<GameManager>.Instance.IsItemPurchased(PurchaseIDType.Pack1) 
				&& MonoSingleton<GameManager>.Instance.IsItemPurchased(PurchaseIDType.Pack2)
				&& MonoSingleton<GameManager>.Instance.IsItemPurchased(PurchaseIDType.Pack3)
				&& MonoSingleton<GameManager>.Instance.IsItemPurchased(PurchaseIDType.RemoveAds)
				   || MonoSingleton<GameManager>.Instance.IsItemPurchased(PurchaseIDType.AllPacks))
			{
				alert.SetAlertState(UIMiniMenuState.state_Close);
				MonoSingleton<PackConfigManager>.Instance.UnlockPack(1);
				MonoSingleton<PackConfigManager>.Instance.UnlockPack(2);
				MonoSingleton<PackConfigManager>.Instance.UnlockPack(3);
				MonoSingleton<GameManager>.Instance.bIsAdsEnabled = false;
				if(bonusMenu!=null)
				{
						bonusMenu.CheckSceneState();
				}
				return;
			}
			MonoSingleton<GameManager>.Instance.PurchaseHelper.MakePurchase(PurchaseIDType.AllPacks,
				(()=>SuccessPurchase()),
				(()=>ErrorPurchase()),
				(()=>CancelCallback())
			                                );
		}
		private void CancelCallback()
		{
			alert.SetAlertState(UIMiniMenuState.state_Close);
		}
		private void InternetErrorPurchaseCallback()
		{
			alert.SetAlertState(UIMiniMenuState.state_InternetError);
			
		}
		private void SuccessPurchase()
		{
			alert.purchaseType =PurchaseIDType.AllPacks;
			alert.SetAlertState(UIMiniMenuState.state_Purchased);
			// StartPurchase's restore branch runs the same unlock steps, so change both together
			// or restored and fresh purchases will end in different states.
			allIntUIController.SetAllInPackageState(UIPackageInState.packageIn_Purchased);
			MonoSingleton<PackConfigManager>.Instance.UnlockPack(1);
			MonoSingleton<PackConfigManager>.Instance.UnlockPack(2);
			MonoSingleton<PackConfigManager>.Instance.UnlockPack(3);
			MonoSingleton<GameManager>.Instance.bIsAdsEnabled = false;
			if(bonusMenu!=null)
			{
					bonusMenu.CheckSceneState();
			}
		}
		
		private void ErrorPurchase()
		{
			alert.SetAlertState(UIMiniMenuState.state_Error);
		}
		}
}
