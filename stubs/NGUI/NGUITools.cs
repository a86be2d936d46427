// Stand-in for NGUI: NGUITools, the helpers the game uses to show/hide objects and add children.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// As NGUI does: true activates the object and, when none of its children is active yet,
    /// activates the children too (recursively); false deactivates the object. Null does nothing.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else go.SetActive(false);
    }

    static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        int count = t.childCount;
        for (int i = 0; i < count; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf) return;
        }
        for (int i = 0; i < count; i++)
        {
            Activate(t.GetChild(i));
        }
    }

    /// <summary>Sets only the object's own active flag.</summary>
    public static void SetActiveSelf(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    /// <summary>Instantiates prefab under parent (local position zero, scale one, parent's layer).</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }
}
