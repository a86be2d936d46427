// Stand-in for NGUI: UIWidget, the base of everything NGUI draws (depth, alpha, tint).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
    public Color color = Color.white;

    /// <summary>Nothing is drawn here.</summary>
    public void MakePixelPerfect() { }
}
