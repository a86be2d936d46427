// Stand-in for the Unity engine: Application, SceneManager and the related enums.
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        static string s_persistentDataPath;

        /// <summary>Queued: the switch happens at the start of the next EngineHost.Frame.</summary>
        public static void LoadLevel(string name) { EngineHost.QueueLoad(name); }

        public static string loadedLevelName { get { return EngineHost.sceneName; } }

        public static SystemLanguage systemLanguage { get; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

        /// <summary>Set by the host; the folder is created when read.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
            set { s_persistentDataPath = value; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }

        public string name { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(EngineHost.sceneName); }
    }
}
