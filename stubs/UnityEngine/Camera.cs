// Stand-in for the Unity engine: an orthographic Camera, Screen and Input.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
        public int cullingMask { get; set; } = -1;
        public float orthographicSize { get; set; } = 5f;

        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Transform t = transform;
            Vector3 origin = t.position
                + t.right * ((position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect)
                + t.up * ((position.y / Screen.height - 0.5f) * 2f * orthographicSize);
            return new Ray(origin, t.forward);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 480;
        public static int height { get; set; } = 800;
    }

    public static class Input
    {
        /// <summary>Set by the host for a tap.</summary>
        public static Vector3 mousePosition { get; set; }
    }
}
