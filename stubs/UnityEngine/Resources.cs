// Stand-in for the Unity engine's Resources: reads the Resources folder beside the program.
// A text file of any extension is a TextAsset, a .prefab file a GameObject, any other file an
// AudioClip placeholder. Not Unity's code; only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var directory = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            var file = Directory.Exists(directory)
                ? Directory.GetFiles(directory, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            if (file == null)
            {
                return null;
            }
            if (systemTypeInstance == typeof(TextAsset))
            {
                return new TextAsset { name = path, text = File.ReadAllText(file) };
            }
            if (systemTypeInstance == typeof(GameObject))
            {
                return LoadPrefab(file);
            }
            return new AudioClip { name = path };
        }

        /// <summary>
        /// One line an object: its path from the prefab's root, a colon, its components' type
        /// names separated by commas. The prefab is kept out of the scene.
        /// </summary>
        private static GameObject LoadPrefab(string file)
        {
            var objects = new Dictionary<string, GameObject>();
            foreach (var line in File.ReadAllLines(file).Where(l => l.Contains(':')))
            {
                var path = line.Substring(0, line.IndexOf(':')).Trim();
                var slash = path.LastIndexOf('/');
                var gameObject = new GameObject(path.Substring(slash + 1));
                GameObject.scene.Remove(gameObject);
                if (slash >= 0)
                {
                    gameObject.transform.parent = objects[path.Substring(0, slash)].transform;
                }
                foreach (var typeName in line.Substring(line.IndexOf(':') + 1).Split(',').Select(t => t.Trim()).Where(t => t != ""))
                {
                    var assembly = typeof(Resources).Assembly;
                    gameObject.AddComponent(assembly.GetType(typeName) ?? assembly.GetType("UnityEngine." + typeName));
                }
                objects[path] = gameObject;
            }
            return objects.Values.First();
        }
    }
}
