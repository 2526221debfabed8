// The start: builds the bonus menu and walkthroughs scenes (Scene), then takes one command a line
// from standard input and prints what the screen shows after each.
using System;
using System.Globalization;
using EscapeEngine.UILogic;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.LoadLevel("BonusMenu");
        Scene scene = Scene.Build();
        Show(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string command = line.Trim();
            string[] words = command.Split(' ', 2);
            if (words[0] == "tap" && words.Length == 2)
            {
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("No object named \"" + words[1] + "\" is on the screen.");
                    continue;
                }
                target.SendMessage("OnClick");
            }
            else if (command == "left")
            {
                scene.carousel.MovePrefabsToSide(scene.carousel.StartPrefabIndex + 1, true);
            }
            else if (command == "right")
            {
                scene.carousel.MovePrefabsToSide(scene.carousel.StartPrefabIndex - 1, false);
            }
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                scene.Wait(seconds);
            }
            else if (command == "share ok" || command == "share fail")
            {
                Scene.Share(command == "share ok"
                    ? FacebookSharingPrefabController.FacebookAlertType.alertSuccess
                    : FacebookSharingPrefabController.FacebookAlertType.alertFaild);
            }
            else
            {
                Console.WriteLine("Unknown command \"" + line + "\": tap NAME, left, right, wait SECONDS, share ok, share fail.");
                continue;
            }
            Show(scene);
        }
    }

    /// <summary>
    /// Every object active up to the root, with its label text, its sprite name ("off" where the
    /// sprite is disabled, "on" for an enabled sprite with no name, as the blackout's) and, on the
    /// carousel, its x position; then the loaded scene.
    /// </summary>
    private static void Show(Scene scene)
    {
        Console.WriteLine("--- screen");
        Show(scene.uiRoot.transform, "");
        Console.WriteLine("scene: " + Application.loadedLevelName);
    }

    private static void Show(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf)
        {
            return;
        }
        string line = indent + transform.gameObject.name;
        var label = transform.GetComponent<UILabel>();
        if (label != null)
        {
            line += " \"" + label.text + "\"";
        }
        var sprite = transform.GetComponent<UISprite>();
        if (sprite != null)
        {
            string name = string.IsNullOrEmpty(sprite.spriteName) && sprite.enabled ? "on" : sprite.spriteName;
            line += " [" + (name + (sprite.enabled ? "" : " off")).Trim() + "]";
        }
        if (transform.parent != null && transform.parent.GetComponent<WalkthroughsPrefabsController>() != null)
        {
            line += " x=" + transform.localPosition.x.ToString(CultureInfo.InvariantCulture);
        }
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ");
        }
    }
}
