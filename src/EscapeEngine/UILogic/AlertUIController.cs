/*
 * Drives one alert popup through the loading, purchased, error, internet-error and close states.
 * Each open state sets the background sprite and size, the caption text and position, and the body
 * text. It then shows the GameObject and takes the shared blackout, parented to this alert. Close
 * releases the blackout and hides the popup. A click closes only the result states, so the loading
 * alert stays up until code sets another state.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
    public class AlertUIController : MonoBehaviour
    {
        #region Consts

        private const string strSignPurchased = "icon_correct";
        private const string strSignError = "icon_error";

        #endregion

        #region Public Members

        /// <summary>
        /// SetPurchaseText reads this when the purchased state opens, so it must be set before that
        /// call.
        /// </summary>
        public PurchaseIDType purchaseType;

        #endregion

        #region EditorFields

        [SerializeField] private UILabel resultCaption;
        [SerializeField] private UILabel text;
        [SerializeField] private UISprite background;

        #endregion

        #region Private Members

        /// <summary>
        /// Starts closed, so the first open state has no earlier blackout enable to release.
        /// </summary>
        private UIMiniMenuState menuState = UIMiniMenuState.state_Close;

        #endregion

        /// <summary>
        /// Every open state enables the blackout with this object as parent and every close
        /// disables it; an open state that replaces another first releases that one's enable, so
        /// the alert holds the shared blackout counter once while it is open.
        /// </summary>
        public void SetAlertState(UIMiniMenuState newState)
        {
            // Example: loading took the counter from 0 to 1; switching to purchased drops it to 0
            // here, and the enable in that case brings it back to 1.
            if (menuState != UIMiniMenuState.state_Close && newState != UIMiniMenuState.state_Close)
            {
                BlackoutController.SetEnableBlackout(false);
            }

            menuState = newState;

            switch (menuState)
            {
                case UIMiniMenuState.state_Purchased:
                    background.spriteName = "alert_success";
                    // The result states use a 300 by 242 background with the caption raised to y
                    // 65, which leaves room for the body text below it.
                    background.width = 300;
                    background.height = 242;

                    resultCaption.enabled = true;
                    resultCaption.text = Localization.Get("purchase_success");
                    resultCaption.transform.localPosition = new Vector3(0.0f, 65, 0.0f);

                    // Only the purchased state fills the body text; the other open states clear it
                    // so no text from an earlier purchase stays visible.
                    SetPurchaseText();

                    gameObject.SetActive(true);
                    BlackoutController.SetEnableBlackout(true, gameObject);
                    break;
                case UIMiniMenuState.state_Error:

                    background.spriteName = "alert_failed";
                    background.width = 300;
                    background.height = 242;

                    resultCaption.enabled = true;
                    resultCaption.text = Localization.Get("purchase_wrong");
                    resultCaption.transform.localPosition = new Vector3(0.0f, 65, 0.0f);
                    text.text = string.Empty;

                    gameObject.SetActive(true);
                    BlackoutController.SetEnableBlackout(true, gameObject);
                    break;

                case UIMiniMenuState.state_Loading:

                    background.spriteName = "base_alert";
                    // Loading uses a smaller 240 by 120 box and puts the caption in the centre,
                    // because it has no body text.
                    background.width = 240;
                    background.height = 120;

                    resultCaption.enabled = true;
                    resultCaption.text = Localization.Get("loading");
                    resultCaption.transform.localPosition = Vector3.zero;
                    text.text = string.Empty;

                    gameObject.SetActive(true);
                    BlackoutController.SetEnableBlackout(true, gameObject);
                    break;

                case UIMiniMenuState.state_InternetError:

                    background.spriteName = "alert_failed";
                    background.width = 300;
                    background.height = 242;

                    resultCaption.enabled = true;
                    resultCaption.text = Localization.Get("internet_is_not_available");
                    resultCaption.transform.localPosition = new Vector3(0.0f, 65, 0.0f);
                    text.text = string.Empty;

                    gameObject.SetActive(true);
                    BlackoutController.SetEnableBlackout(true, gameObject);
                    break;
                case UIMiniMenuState.state_Close:

                    // The blackout is released before the popup is hidden, which balances the
                    // enable made by whichever open state came before.
                    BlackoutController.SetEnableBlackout(false);
                    gameObject.SetActive(false);
                    break;
            }
        }
        #region Private Members

        private void SetPurchaseText()
        {
            // Maps the purchase type to a localization key, and any type not listed leaves the
            // body empty.
            switch (purchaseType)
            {
                case PurchaseIDType.Pack1:
                    text.text = Localization.Get("alert_you_just_bought_bonus_pack1");
                    break;
                case PurchaseIDType.Pack2:
                    text.text = Localization.Get("alert_you_just_bought_bonus_pack2");
                    break;
                case PurchaseIDType.Pack3:
                    text.text = Localization.Get("alert_you_just_bought_bonus_pack3");
                    break;
                case PurchaseIDType.RemoveAds:
                    text.text = Localization.Get("alert_remove_ads_purchased");
                    break;
                case PurchaseIDType.AllPacks:
                    text.text = Localization.Get("alert_all_bonuses_purchased");
                    break;
                case PurchaseIDType.BuyItem:
                    text.text = Localization.Get("alert_all_items_purchased");
                    break;
                default:
                    text.text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Receives NGUI's click message for this object. Loading is left out, so the user cannot
        /// dismiss it while work is still running.
        /// </summary>
        private void OnClick()
        {
            if (menuState == UIMiniMenuState.state_Purchased || menuState == UIMiniMenuState.state_Error || menuState == UIMiniMenuState.state_InternetError)
            {
                SetAlertState(UIMiniMenuState.state_Close);
            }
        }
        #endregion
    }
}
