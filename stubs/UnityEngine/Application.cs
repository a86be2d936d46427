// Stand-in for the Unity engine: Application, SceneManager and the related enums.
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian,
        Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
        ChineseSimplified, ChineseTraditional, Unknown
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        static string s_dataPath;
        static string s_persistentDataPath;

        /// <summary>Queued: the switch happens at the start of the next EngineHost.Frame.</summary>
        public static void LoadLevel(string name) { EngineHost.QueueLoad(name); }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= EngineHost.buildScenes.Count)
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it is not in the build settings.");
                return;
            }
            EngineHost.QueueLoad(EngineHost.buildScenes[index]);
        }

        public static int loadedLevel { get { return EngineHost.sceneIndex; } }
        public static string loadedLevelName { get { return EngineHost.sceneName; } }

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isEditor { get { return false; } }

        public static string dataPath
        {
            get { return s_dataPath ?? Directory.GetCurrentDirectory(); }
            set { s_dataPath = value; }
        }

        /// <summary>The folder is created when read.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = s_persistentDataPath ?? Path.Combine(Path.GetTempPath(), "game-save");
                Directory.CreateDirectory(p);
                return p;
            }
            set { s_persistentDataPath = value; }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(EngineHost.sceneName, EngineHost.sceneIndex); }
    }
}
