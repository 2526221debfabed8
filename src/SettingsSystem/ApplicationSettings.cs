/*
 * Exposes one process-wide Settings<Keys> store through static pass-through methods. The static
 * constructor runs once, before any member is first used. It builds the store in a folder named
 * after the id inside Unity's persistent data path, giving each enum key and each settings type
 * the same file name. It then calls Get on each of the nine types in turn. Callers can name an
 * entry either by key or by type.
 */
using System;
using System.Collections.Generic;
using EscapeEngine;

namespace SettingsSystem
{
    public class ApplicationSettings
    {
        public enum Keys
        {
            /// <summary>
            /// None has no file-name entry in either map below.
            /// </summary>
            None,
            PurchaseSettigs,
            AdsSettings,
            AppSettings,
            YouTubeSettings,
            RateMeSettings,
            CustomPromotionSettings,
            WalkthroughLinks,
            FacebookSettings,
            FontConfig
        }

        private static Settings<Keys> _settings;

        static ApplicationSettings()
        {
            var id = "ApplicationSettings";

            // For example, a persistentDataPath of "/p" gives "/p/ApplicationSettings".
            var dir = UnityEngine.Application.persistentDataPath + "/" + id;

            // This map and the type map below must stay in step: a new entry needs its enum
            // member, a key entry and a type entry, all with the same name.
            var keyToFileName = new Dictionary<Keys, string>
            {
                {Keys.PurchaseSettigs, nameof(PurchaseSettigs)},
                {Keys.AdsSettings, nameof(AdsSettings)},
                {Keys.AppSettings, nameof(AppSettings)},
                {Keys.YouTubeSettings, nameof(YouTubeSettings)},
                {Keys.RateMeSettings, nameof(RateMeSettings)},
                {Keys.CustomPromotionSettings, nameof(CustomPromotionSettings)},
                {Keys.WalkthroughLinks, nameof(WalkthroughLinks)},
                {Keys.FacebookSettings,nameof(FacebookSettings)},
                {Keys.FontConfig,nameof(FontConfig)}
            };

            var typeToFileName = new Dictionary<Type, string>
            {
                {typeof(PurchaseSettigs), nameof(PurchaseSettigs)},
                {typeof(AdsSettings), nameof(AdsSettings)},
                {typeof(AppSettings), nameof(AppSettings)},
                {typeof(YouTubeSettings), nameof(YouTubeSettings)},
                {typeof(RateMeSettings), nameof(RateMeSettings)},
                {typeof(CustomPromotionSettings), nameof(CustomPromotionSettings)},
                {typeof(WalkthroughLinks), nameof(WalkthroughLinks)},
                {typeof(FacebookSettings), nameof(FacebookSettings)},
                {typeof(FontConfig), nameof(FontConfig)}
            };

            _settings = new Settings<Keys>(id, dir, keyToFileName, typeToFileName);

            // Each type-only Get here relies on the type map, not the key map.
            _settings.Get<PurchaseSettigs>();
            _settings.Get<AdsSettings>();
            _settings.Get<AppSettings>();
            // YouTubeSettings is the only entry read and then handed straight back to Set.
            var youTubeSettings = _settings.Get<YouTubeSettings>();
            _settings.Set(youTubeSettings);
            _settings.Get<RateMeSettings>();
            _settings.Get<CustomPromotionSettings>();
            _settings.Get<WalkthroughLinks>();
            _settings.Get<FontConfig>();
            _settings.Get<FacebookSettings>();
        }

        public static T Get<T>(Keys key) => _settings.Get<T>(key);
        public static T Get<T>() => _settings.Get<T>();
        public static void Set<T>(Keys key, T data) => _settings.Set(key, data);
        public static void Set<T>(T data) => _settings.Set(data);
        /// <summary>
        /// The isDefault flag is forwarded to the store unchanged.
        /// </summary>
        public static void Set<T>(Keys key, T data, bool isDefault) => _settings.Set(key, data, isDefault);
        public static void Set<T>(T data, bool isDefault) => _settings.Set(data, isDefault);
    }
}
