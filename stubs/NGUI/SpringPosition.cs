// Stand-in for NGUI: SpringPosition, eases an object's position toward a target, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;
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

    public void Update()
    {
        float delta;
        if (ignoreTimeScale)
        {
            float now = Time.unscaledTime;
            delta = lastRealTime < 0f ? 0f : now - lastRealTime;
            lastRealTime = now;
        }
        else
        {
            delta = Time.deltaTime;
        }
        float t = Mathf.Min(1f, strength * delta);

        Vector3 current = worldSpace ? transform.position : transform.localPosition;
        Vector3 next = Vector3.Lerp(current, target, t);
        float dx = next.x - target.x, dy = next.y - target.y, dz = next.z - target.z;
        bool arrived = dx * dx + dy * dy + dz * dz < 0.01f * 0.01f;
        if (arrived) next = target;

        if (worldSpace) transform.position = next;
        else transform.localPosition = next;

        if (arrived) enabled = false;
    }
}
