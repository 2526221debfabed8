/*
 * Keeps one shared blackout sprite and shows it while a count of enable requests is above zero.
 * The sprite is built on first use from the "UI/BlackoutPanel" resource and placed under the first
 * child of "UI Root". Every SetEnableBlackout call moves the counter by one and then
 * SetActiveBlackoutIfNeed switches the sprite on or off.
 */
using UnityEngine;

public static class BlackoutController
{
    private static int _blackoutCounter;

    private static UISprite _blackoutSprite = null;
    private static UISprite BlackoutSprite
    {
        get
        {
            // The Equals(null) check also treats a destroyed Unity object as missing, so the panel
            // is built again.
            if (_blackoutSprite == null || _blackoutSprite.Equals(null))
            {
                var panelPrefab = (GameObject)Object.Instantiate(Resources.Load("UI/BlackoutPanel", typeof(GameObject)));

                _blackoutSprite = panelPrefab.GetComponentInChildren<UISprite>();

                var uiRoot = GameObject.Find("UI Root");

                panelPrefab.transform.parent = uiRoot.transform.GetChild(0);

                _blackoutSprite.transform.localPosition = Vector3.zero;
                panelPrefab.transform.localPosition = Vector3.zero;

                // Anchors the sprite to UI Root with zero offsets on all four sides.
                _blackoutSprite.SetAnchor(uiRoot, 0, 0, 0, 0);
            }

            return _blackoutSprite;
        }
    }

    public static void SetEnableBlackout(bool enabled)
    {
        if (enabled)
        {
            _blackoutCounter++;
        }
        else
        {
            _blackoutCounter--;
        }

        SetActiveBlackoutIfNeed();
    }

    public static void SetEnableBlackout(bool enabled, GameObject parentObject)
    {
        // Reading BlackoutSprite here may build the panel, and it is reparented only when its
        // parent differs.
        if (!BlackoutSprite.gameObject.transform.parent.Equals(parentObject.transform))
        {
            BlackoutSprite.gameObject.transform.parent = parentObject.transform;
        }

        SetEnableBlackout(enabled);
    }

    private static void SetActiveBlackoutIfNeed()
    {
        if (_blackoutCounter > 0)
        {
            BlackoutSprite.enabled = true;
        }
        else
        {
            // Resetting here keeps extra disables from piling up: a count of 1 followed by two
            // disables gives -1, which is stored as 0, so the next enable shows the blackout
            // again.
            _blackoutCounter = 0;
            BlackoutSprite.enabled = false;
        }
    }
}
