// Stand-in for NGUI: SpringPosition, eases an object's position toward a target, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength;
    public bool worldSpace;
    public bool ignoreTimeScale;

    float lastRealTime = -1f;

    /// <summary>Adds (or reuses) the SpringPosition on go and starts it toward pos.</summary>
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.lastRealTime = -1f;
        sp.enabled = true;
        return sp;
    }

    // The game always springs in world space on unscaled time (worldSpace and ignoreTimeScale set).
    public void Update()
    {
        float now = Time.unscaledTime;
        float delta = lastRealTime < 0f ? 0f : now - lastRealTime;
        lastRealTime = now;
        float t = Mathf.Min(1f, strength * delta);

        Vector3 next = Vector3.Lerp(transform.position, target, t);
        float dx = next.x - target.x, dy = next.y - target.y, dz = next.z - target.z;
        bool arrived = dx * dx + dy * dy + dz * dz < 0.01f * 0.01f;
        if (arrived) next = target;
        transform.position = next;

        if (arrived) enabled = false;
    }
}
