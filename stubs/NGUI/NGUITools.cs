// Stand-ins for NGUI's NGUITools and Localization. Not NGUI's code; only the members this
// project calls.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        return go.AddComponent<BoxCollider>();
    }
}

public static class Localization
{
    private static Dictionary<string, string> _texts;

    /// <summary>
    /// The English text of the key from the Resources text "Localization" (CSV: header
    /// KEY,English, then key,text), else the key itself.
    /// </summary>
    public static string Get(string key)
    {
        if (_texts == null)
        {
            _texts = new Dictionary<string, string>();
            foreach (var line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
            {
                var comma = line.IndexOf(',');
                if (comma > 0)
                {
                    _texts[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
                }
            }
        }
        return _texts.TryGetValue(key, out var text) ? text : key;
    }
}
