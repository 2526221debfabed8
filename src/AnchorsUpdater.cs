using UnityEngine;

/**
 * Works in Unity-3D
 * Update anchors for panel
 */

public class AnchorsUpdater : MonoBehaviour
{
    void Awake()
    {
        // The second test catches a destroyed Unity object, which compares equal to null while the
        // reference itself is not null.
        var panel = gameObject.GetComponent<UIPanel>();
        if (panel != null && !panel.Equals(null))
        {
            panel.Update();
            panel.UpdateAnchors();
            panel.Update();
        }
    }
}
