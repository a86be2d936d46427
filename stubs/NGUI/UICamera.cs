// Stand-in for NGUI: UICamera, the camera that sends UI input events.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>Receives the events that hit no UI element.</summary>
    public static GameObject fallThrough;

    /// <summary>Layers whose objects receive events (a layer mask).</summary>
    public int eventReceiverMask = -1;
}
