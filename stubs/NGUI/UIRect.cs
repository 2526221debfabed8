// Stand-ins for NGUI's widgets, panel and button. Not NGUI's code; only the members this project
// calls. Nothing is drawn here, so anchoring and panel updates lay nothing out.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
    }

    public void Update()
    {
    }

    public void UpdateAnchors()
    {
    }
}

public class UIWidget : UIRect
{
    public int width;
    public int height;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UILabel : UIWidget
{
    public string text;
    public Color color;
}

public class UIPanel : UIRect
{
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}
