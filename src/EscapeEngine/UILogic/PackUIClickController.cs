/*
 * Handles taps on one bonus pack tile. A tile already shown as purchased opens level selection at
 * that pack's first level. Otherwise the alert shows a loading state, internet is checked, and
 * StartPurchased either restores an item the store already owns or starts a store purchase. The
 * purchase's success, error and cancel callbacks drive the alert.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
public class PackUIClickController : MonoBehaviour {
	public BonusMenuController bonusMenu;
	public PackUIController pUIController;
	public AlertUIController alert;
	
	PurchaseIDType purchaseType;	
	UIPackState packState;

	
	void Start() {
				
				// The purchase id is copied once from the paired PackUIController, so that
				// controller's purchaseType must be set before this Start runs.
				purchaseType = pUIController.purchaseType;
		}
		
	void OnClick() 
	{
				MonoSingleton<GameManager>.Instance.AudioManager.PlaySound("Tap the screen");
				if(pUIController.GetPackState() == UIPackState.pack_Purchased)
				{
						switch(purchaseType)
						{
								case PurchaseIDType.Pack1:
										// GetFullIndex(pack, 0) gives the global index of the
										// pack's first level. Any other purchase type loads
										// SelectLevelMenu without setting the forced index.
										MonoSingleton<GameManager>.Instance.forcedUIStartLevelIndex = MonoSingleton<PackConfigManager>.Instance.GetFullIndex(1,0);
										break;
								case PurchaseIDType.Pack2:
										MonoSingleton<GameManager>.Instance.forcedUIStartLevelIndex = MonoSingleton<PackConfigManager>.Instance.GetFullIndex(2,0);
										break;
								case PurchaseIDType.Pack3:
										MonoSingleton<GameManager>.Instance.forcedUIStartLevelIndex = MonoSingleton<PackConfigManager>.Instance.GetFullIndex(3,0);
										break;
								default:
										break;
						}
						Application.LoadLevel("SelectLevelMenu");
						return;
				}
				
				alert.purchaseType =purchaseType;
				alert.SetAlertState(UIMiniMenuState.state_Loading);
				MonoSingleton<GameManager>.Instance.IsInternetAvailable(()=>StartPurchased(), ()=>InternetErrorPurchaseCallback());
		}
		
		
		private void StartPurchased()
		{
				// An item the store already reports as bought is unlocked locally with no new
				// transaction, and the alert closes instead of showing purchased.
				if(MonoSingleton<GameManager>.Instance.IsItemPurchased(purchaseType))
				{
						alert.SetAlertState(UIMiniMenuState.state_Close);
						
						MonoSingleton<PackConfigManager>.Instance.UnlockPack(purchaseType);
						if(bonusMenu!=null)
						{
								bonusMenu.CheckSceneState();
						}
						return;
				}
				MonoSingleton<GameManager>.Instance.PurchaseHelper.MakePurchase(purchaseType,
				                                          (()=>SuccessPurchaseCallback()),
				                                          (()=>ErrorPurchaseCallback()),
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
		private void SuccessPurchaseCallback()
		{
				alert.SetAlertState(UIMiniMenuState.state_Purchased);
				// Marking the tile purchased makes the next tap open the level list instead of
				// buying.
				pUIController.SetPackState(UIPackState.pack_Purchased);
				MonoSingleton<PackConfigManager>.Instance.UnlockPack(purchaseType);
				if(bonusMenu!=null)
				{
						bonusMenu.CheckSceneState();
				}
				Debug.Log("Seccess purchase in Pack");
		}
		
		private void ErrorPurchaseCallback()
		{
				Debug.Log("Error purchase in Pack");
				alert.SetAlertState(UIMiniMenuState.state_Error);
		}
}
}
