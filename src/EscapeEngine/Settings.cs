using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace EscapeEngine
{
    /// <summary>
    /// A store of settings, one JSON file each under the directory, named by key or by type.
    /// A value not saved yet is the default shipped as the Resources text "id/name", else new.
    /// </summary>
    public class Settings<TKey>
    {
        private readonly string _id;
        private readonly string _directory;
        private readonly Dictionary<TKey, string> _keyToFileName;
        private readonly Dictionary<Type, string> _typeToFileName;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Settings(string id, string directory, Dictionary<TKey, string> keyToFileName, Dictionary<Type, string> typeToFileName)
        {
            _id = id;
            _directory = directory;
            _keyToFileName = keyToFileName;
            _typeToFileName = typeToFileName;
        }

        public T Get<T>(TKey key)
        {
            return Load<T>(_keyToFileName[key]);
        }

        public T Get<T>()
        {
            return Load<T>(_typeToFileName[typeof(T)]);
        }

        /// <summary>
        /// Keeps the data and writes its file; a default is written only where nothing is stored.
        /// </summary>
        public void Set<T>(TKey key, T data, bool isDefault = false)
        {
            Save(_keyToFileName[key], data, isDefault);
        }

        public void Set<T>(T data, bool isDefault = false)
        {
            Save(_typeToFileName[typeof(T)], data, isDefault);
        }

        private string FilePath(string fileName)
        {
            return Path.Combine(_directory, fileName + ".json");
        }

        private T Load<T>(string fileName)
        {
            if (!_values.TryGetValue(fileName, out object value))
            {
                string json = File.Exists(FilePath(fileName))
                    ? File.ReadAllText(FilePath(fileName))
                    : Resources.Load<TextAsset>(_id + "/" + fileName)?.text;
                value = json != null ? JsonConvert.DeserializeObject<T>(json) : Activator.CreateInstance<T>();
                _values[fileName] = value;
            }

            return (T)value;
        }

        private void Save<T>(string fileName, T data, bool isDefault)
        {
            if (isDefault && File.Exists(FilePath(fileName)))
            {
                return;
            }

            _values[fileName] = data;
            Directory.CreateDirectory(_directory);
            File.WriteAllText(FilePath(fileName), JsonConvert.SerializeObject(data, Formatting.Indented));
        }
    }
}
