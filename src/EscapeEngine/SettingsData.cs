using System;
using System.Collections.Generic;

namespace EscapeEngine
{
    [Serializable]
    public class GamePacks
    {
        public List<GamePack> Packs = new List<GamePack>();
    }

    [Serializable]
    public class GamePack
    {
        public bool IsPackOpen;
        public List<GameLevel> Levels = new List<GameLevel>();
    }

    [Serializable]
    public class GameLevel
    {
        /// <summary>
        /// A Localization key.
        /// </summary>
        public string LevelName;

        /// <summary>
        /// The level's scene, and the name of its picture.
        /// </summary>
        public string LevelSceneName;
        public LevelState CurrentLevelState;
    }

    [Serializable]
    public class PurchaseSettigs
    {
    }

    [Serializable]
    public class AdsSettings
    {
    }

    [Serializable]
    public class AppSettings
    {
    }

    [Serializable]
    public class YouTubeSettings
    {
    }

    [Serializable]
    public class RateMeSettings
    {
    }

    [Serializable]
    public class CustomPromotionSettings
    {
    }

    [Serializable]
    public class WalkthroughLinks
    {
    }

    [Serializable]
    public class FacebookSettings
    {
    }

    [Serializable]
    public class FontConfig
    {
    }

    [Serializable]
    public class UserPrefs
    {
    }

    [Serializable]
    public class UserData
    {
    }

    [Serializable]
    public class ItemSettings
    {
    }
}
