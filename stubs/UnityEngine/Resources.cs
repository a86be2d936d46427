// Stand-in for the Unity engine: Resources and TextAsset.
namespace UnityEngine
{
    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }
}
