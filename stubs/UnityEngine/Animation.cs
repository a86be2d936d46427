// Stand-in for the Unity engine: Animation (nothing animates).
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public void Play() { }
    }
}
