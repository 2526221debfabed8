using System;
using System.Collections.Generic;
using UnityEngine;

namespace EscapeEngine
{
    public class GameManager : MonoSingleton<GameManager>
    {
        #region Public Members

        public bool bIsAdsEnabled = true;
        public int forcedUIStartLevelIndex;
        public Dictionary<TransitionMenuType, string> lastTransition = new Dictionary<TransitionMenuType, string>();

        /// <summary>
        /// False for a new player; the item collection that sets it is not part of these scripts.
        /// </summary>
        public bool IsItemCollected;
        public bool IsSecretRoom;

        #endregion

        #region Private Members

        private AudioManager _audioManager;
        private PurchaseHelper _purchaseHelper;

        #endregion

        #region Properties

        public AudioManager AudioManager
        {
            get
            {
                if (_audioManager == null)
                {
                    _audioManager = gameObject.AddComponent<AudioManager>();
                }

                return _audioManager;
            }
        }

        public PurchaseHelper PurchaseHelper
        {
            get
            {
                if (_purchaseHelper == null)
                {
                    _purchaseHelper = new PurchaseHelper();
                }

                return _purchaseHelper;
            }
        }

        /// <summary>
        /// The menu controller of the loaded scene, null when the scene has none.
        /// </summary>
        public GameMenuController GameMenuController
        {
            get { return FindObjectOfType<GameMenuController>(); }
        }

        #endregion

        #region Public Methods

        public void IsInternetAvailable(Action onAvailable, Action onNotAvailable)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                onAvailable();
            }
            else
            {
                onNotAvailable();
            }
        }

        public bool IsItemPurchased(PurchaseIDType purchaseType)
        {
            return PurchaseHelper.IsItemPurchased(purchaseType);
        }

        #endregion
    }
}
