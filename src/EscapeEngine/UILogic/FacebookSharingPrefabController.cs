/*
 * Shows a popup with the result of a Facebook share. On Start the popup moves under the first
 * Camera found and is placed just above that camera's origin. SetUIType picks the localized text
 * and either the success or the error sprites for the three background pieces. Each serialized
 * piece is null-checked, so a prefab that lacks some of them still works. A click destroys the
 * popup.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
    public class FacebookSharingPrefabController : MonoBehaviour
    {
        #region Nested Types

        public enum FacebookAlertType
        {
            alertSuccess,
            alertFaild
        }

        #endregion

        #region EditorFields

        [SerializeField] private UILabel label;
        [SerializeField] private UISprite leftBgSprite;
        [SerializeField] private UISprite bgSprite;
        [SerializeField] private UISprite rightBgSprite;

        #endregion

        #region MonoBehaviour Methods

        void Start()
        {
            // The popup is attached to whichever Camera FindObjectOfType returns.
            transform.parent = FindObjectOfType<Camera>().transform;
            // Puts the popup 50 units up in the camera's local space, centred horizontally.
            transform.localPosition = Vector3.zero + Vector3.up*50;
            // Setting transform.parent keeps the world scale, so the local scale is set back to
            // one after parenting.
            transform.localScale = Vector3.one;
        }

        #endregion

        #region Public Methods

        public void SetUIType(FacebookAlertType facebookAlertType)
        {
            // Any value other than alertSuccess takes the error branch.
            if (facebookAlertType == FacebookAlertType.alertSuccess)
            {
                if (label != null)
                {
                    label.text = Localization.Get("facebook_success_shared");
                }
                if (leftBgSprite != null)
                {
                    // The left and right pieces share one side sprite.
                    leftBgSprite.spriteName = "alert_success_side";
                }
                if (bgSprite != null)
                {
                    bgSprite.spriteName = "alert_success_tile";
                }
                if (rightBgSprite != null)
                {
                    rightBgSprite.spriteName = "alert_success_side";
                }
            }
            else
            {
                if (label != null)
                {
                    label.text = Localization.Get("facebook_failed_shared");
                }
                if (leftBgSprite != null)
                {
                    leftBgSprite.spriteName = "alert_error_side";
                }
                if (bgSprite != null)
                {
                    bgSprite.spriteName = "alert_error_tile";
                }
                if (rightBgSprite != null)
                {
                    rightBgSprite.spriteName = "alert_error_side";
                }
            }
        }

        #endregion

        #region Event Handling

        private void OnClick()
        {
            // Destroys the whole popup, so a new one has to be instantiated for the next share.
            Destroy(gameObject);
        }

        #endregion
    }
}
