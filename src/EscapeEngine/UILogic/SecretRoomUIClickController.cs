/*
 * Handles a tap on the secret-room tile. It stores BonusMenu as the secret room's last transition,
 * then enters the SecretRoom scene if the item collection is done. Otherwise it shows
 * ItemCollectionStatus, through the game menu controller when one exists.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
public class SecretRoomUIClickController : MonoBehaviour {
	public BonusMenuController bonusMenu;

	void OnClick() {
			MonoSingleton<GameManager>.Instance.AudioManager.PlaySound("Tap the screen");

			MonoSingleton<GameManager>.Instance.lastTransition[TransitionMenuType.transition_SecretRoom] = "BonusMenu";
			if (MonoSingleton<GameManager>.Instance.IsItemCollected)
			{
				MonoSingleton<GameManager>.Instance.IsSecretRoom = true;
				Application.LoadLevel("SecretRoom");
			}
			else		
			{
				if(MonoSingleton<GameManager>.Instance.GameMenuController != null)
				{
					MonoSingleton<GameManager>.Instance.GameMenuController.MakeTransition("ItemCollectionStatus");
				}
				else
				{
					Application.LoadLevel("ItemCollectionStatus");
				}

			}
	}

}
}
