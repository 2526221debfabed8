using UnityEngine;
using EscapeEngine.UILogic;

namespace EscapeEngine
{
    /// <summary>
    /// Shows each pack tile under it as purchased or locked, as its pack is open or not.
    /// </summary>
    public class BonusMenuController : MonoBehaviour
    {
        public void CheckSceneState()
        {
            foreach (PackUIController packController in gameObject.GetComponentsInChildren<PackUIController>())
            {
                int packID = MonoSingleton<PackConfigManager>.Instance.GetPackIndex(packController.purchaseType);
                if (packID != 0)
                {
                    bool isOpen = MonoSingleton<PackConfigManager>.Instance.GetPackByIndex(packID).IsPackOpen;
                    packController.SetPackState(isOpen ? UIPackState.pack_Purchased : UIPackState.pack_Lock);
                }
            }
        }
    }
}
