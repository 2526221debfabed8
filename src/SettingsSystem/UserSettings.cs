/*
 * Gives static access to one Settings<Keys> store saved under
 * Application.persistentDataPath/UserSettings. The static constructor gives every key and every
 * data type a storage name. It then reads each of the four data types once and passes it straight
 * back to Set. Each public method forwards to that shared store, and the constructor runs before
 * the first of them is used.
 */
using System;
using System.Collections.Generic;
using EscapeEngine;
using UnityEngine;

namespace SettingsSystem
{
    public class UserSettings
    {
        private static Settings<Keys> _settings;


        public enum Keys
        {
            /// <summary>
            /// None has no storage name in either map.
            /// </summary>
            None,
            GamePacks,
            UserPrefs,
            UserData,
            CollectedItems
        }

        static UserSettings()
        {
            var settingsName = "UserSettings";
            // The save path is the persistent data folder with "/UserSettings" added.
            var savePath = Application.persistentDataPath + "/" + settingsName;

            var keys = new Dictionary<Keys, string>()
            {
                {Keys.GamePacks, "PackConfig"},
                {Keys.UserPrefs, "UserPrefs"},
                {Keys.UserData, "UserData"},
                {Keys.CollectedItems, "CollectedItems"},
            };
            // These names match the ones in keys, so each data type shares its storage name with
            // one Keys value; for example, typeof(UserData) and Keys.UserData both use "UserData".
            var types = new Dictionary<Type, string>()
            {
                {typeof(GamePacks), "PackConfig"},
                {typeof(UserPrefs), "UserPrefs"},
                {typeof(UserData), "UserData"},
                {typeof(ItemSettings), "CollectedItems"},
            };

            _settings = new Settings<Keys>(settingsName, savePath, keys, types);

            { //init and simplify access
                var data = _settings.Get<GamePacks>();
                _settings.Set(data);
            }
            { //init and simplify access
                var data = _settings.Get<UserPrefs>();
                _settings.Set(data);
            }
            { //init and simplify access
                var data = _settings.Get<UserData>();
                _settings.Set(data);
            }
            { //init and simplify access
                var data = _settings.Get<ItemSettings>();
                _settings.Set(data);
            }
        }

        /// <summary>
        /// These lookups go by key, so the caller supplies T.
        /// </summary>
        public static T Get<T>(Keys key)
        {
            return _settings.Get<T>(key);
        }

        public static T Get<T>()
        {
            return _settings.Get<T>();
        }

        public static void Set<T>(Keys key, T data)
        {
            _settings.Set(key, data);
        }

        /// <summary>
        /// These lookups go by type, so T alone picks the stored entry.
        /// </summary>
        public static void Set<T>(T data)
        {
            _settings.Set<T>(data);
        }
    }
}
