using System;
using System.IO;
using System.Runtime.CompilerServices;
using EscapeEngine;
using Newtonsoft.Json;
using SettingsSystem;
using UnityEngine;
using Xunit;

// The engine stand-in and the settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Given
{
    /// <summary>
    /// A fresh temporary folder for the settings, before anything touches them.
    /// </summary>
    [ModuleInitializer]
    internal static void UseTemporaryDataFolder()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "EscapeEngineTests-" + Guid.NewGuid());
    }

    /// <summary>
    /// An empty scene (so new GameManager and PackConfigManager), the shipped packs and a network.
    /// </summary>
    public static void Reset()
    {
        for (Transform transform; (transform = UnityEngine.Object.FindObjectOfType<Transform>()) != null;)
        {
            UnityEngine.Object.Destroy(transform.gameObject);
        }
        UserSettings.Set(JsonConvert.DeserializeObject<GamePacks>(Resources.Load<TextAsset>("UserSettings/PackConfig").text));
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static Scene Scene()
    {
        Reset();
        return global::Scene.Build();
    }

    public static void Tap(Component component)
    {
        component.gameObject.SendMessage("OnClick");
    }
}
