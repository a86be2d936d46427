// Stand-in for the Unity engine: Animation (plays are counted, nothing animates).
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool isPlaying { get; set; }
        public int playCount { get; set; }

        public bool Play()
        {
            isPlaying = true;
            playCount++;
            return true;
        }
    }
}
