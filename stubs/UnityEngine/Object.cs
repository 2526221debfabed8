// Stand-in for the Unity engine's Object: names, copies, destroys and finds the objects of the
// scene that GameObject keeps. Not Unity's code; only what this project calls.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object equals null while the reference itself is not null.
        /// </summary>
        public override bool Equals(object other)
        {
            return other == null ? destroyed : ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            var copy = Copy((GameObject)original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.parent = parent;
            foreach (var child in original.transform.children.ToList())
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Marks a game object, its components and its children destroyed and takes them out of
        /// the scene.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            foreach (var child in gameObject.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            gameObject.components.ForEach(c => c.destroyed = true);
            GameObject.scene.Remove(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.scene.SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }
}
