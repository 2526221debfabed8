using System;
using UnityEngine;

namespace Utilities.GOID
{
    /// <summary>
    /// Names a game object by its path in the hierarchy, e.g. "UI Root/Camera/Tile".
    /// </summary>
    [Serializable]
    public class GOID
    {
        public string Name;

        public GOID(GameObject gameObject)
        {
            Name = gameObject.name;
            for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            {
                Name = parent.gameObject.name + "/" + Name;
            }
        }
    }
}
