// Stand-ins for the Unity engine's Application, Time and Debug. Not Unity's code; only the
// members this project calls. No scene loads here: LoadLevel records the scene's name.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Settable, so that tests can take a temporary folder.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EscapeEngine");

        /// <summary>
        /// Read from the machine's network state; settable, so that a test can take the network away.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork
            : NetworkReachability.NotReachable;

        public static string loadedLevelName { get; private set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Set by whoever plays the frames.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
