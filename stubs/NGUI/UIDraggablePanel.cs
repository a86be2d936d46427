// Stand-in for NGUI: UIDraggablePanel, the draggable scroll panel. A plain holder here.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
