// Stand-in for NGUI: UIWidget, the base of everything NGUI draws (depth, alpha, tint).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
    public Color color = Color.white;

    /// <summary>How many times MakePixelPerfect was called (nothing is drawn here).</summary>
    public int pixelPerfectCount;

    public virtual void MakePixelPerfect()
    {
        pixelPerfectCount++;
    }
}
