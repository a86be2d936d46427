// Stand-in for the Unity engine: an orthographic Camera, Screen and Input.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float OrthographicSize = 5f;

        public Color backgroundColor { get; set; }
        public int cullingMask { get; } = -1;

        /// <summary>
        /// Always treats the camera as orthographic with size 5, unlike Unity, which uses the
        /// camera's own projection settings.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Transform t = transform;
            Quaternion r = t.rotation;
            Vector3 origin = t.position
                + r * new Vector3(1f, 0f, 0f) * ((position.x / Screen.width - 0.5f) * 2f * OrthographicSize * aspect)
                + r * new Vector3(0f, 1f, 0f) * ((position.y / Screen.height - 0.5f) * 2f * OrthographicSize);
            return new Ray { origin = origin, direction = r * new Vector3(0f, 0f, 1f) };
        }
    }

    public static class Screen
    {
        public static int width { get; } = 480;
        public static int height { get; } = 800;
    }

    public static class Input
    {
        /// <summary>Set by the host for a tap.</summary>
        public static Vector3 mousePosition { get; set; }
    }
}
