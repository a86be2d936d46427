/*
 * Fill walks the owner's own public fields, and for each field still null it builds a group and
 * child pair under the owner that carries the field's type. Parts are matched by field name and
 * give array and list lengths plus an extra component for each item. An extra component whose type
 * name begins with p is filled in turn with the same parts, so one Part list reaches every depth.
 * Add attaches a component and fills it in one call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a reference component the way a scene file would: every reference field left unset gets
/// an object of its own, a child named after the field (under a group object, so that a widget's
/// parent is its own). Arrays and lists get Part.count children, with Part.component on each.
/// </summary>
public static class Wire
{
    public struct Part
    {
        public string field;
        public int count;
        public Type component;

        public Part(string field, int count, Type component = null)
        {
            this.field = field;
            this.count = count;
            this.component = component;
        }
    }

    public static T Add<T>(GameObject go, params Part[] parts) where T : Component
    {
        T component = go.AddComponent<T>();
        Fill(component, parts);
        return component;
    }

    public static void Fill(Component owner, params Part[] parts)
    {
        // DeclaredOnly skips inherited fields; value-type fields are never null, so they are
        // always skipped below, and fields set beforehand keep their value.
        foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type t = f.FieldType;
            if (f.GetValue(owner) != null)
            {
                continue;
            }
            // Array.Find returns an empty Part when no name matches, which reads as a count of 1
            // and no extra component.
            Part part = Array.Find(parts, p => p.field == f.Name);
            int count = part.field == null ? 1 : part.count;
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                f.SetValue(owner, Make(owner, f.Name, t, part.component, parts));
            }
            else if (t == typeof(AudioClip))
            {
                f.SetValue(owner, new AudioClip(f.Name, 1f));
            }
            else if (t == typeof(GameObject[]))
            {
                GameObject[] items = new GameObject[count];
                for (int i = 0; i < count; i++)
                {
                    // Items are named field plus index, e.g. limiterIcons0 to limiterIcons4 for a
                    // count of 5, each under its own group; a count of 0 gives an empty array, and
                    // field types not handled here stay null.
                    items[i] = (GameObject)Make(owner, f.Name + i, typeof(GameObject), part.component, parts);
                }
                f.SetValue(owner, items);
            }
            else if (t == typeof(List<GameObject>))
            {
                List<GameObject> items = new List<GameObject>();
                for (int i = 0; i < count; i++)
                {
                    items.Add((GameObject)Make(owner, f.Name + i, typeof(GameObject), part.component, parts));
                }
                f.SetValue(owner, items);
            }
        }
    }

    static object Make(Component owner, string name, Type t, Type extra, Part[] parts)
    {
        GameObject group = new GameObject(name + "Group");
        group.transform.parent = owner.transform;
        GameObject go = new GameObject(name);
        go.transform.parent = group.transform;
        // && binds tighter than ||, so a Camera is added for a UICamera field, or for a plain
        // GameObject whose name contains lowercase "camera".
        if (t == typeof(UICamera) || t == typeof(GameObject) && name.Contains("camera"))
        {
            go.AddComponent<Camera>();
        }
        if (extra != null)
        {
            Component c = go.AddComponent(extra);
            // Recursing with the same parts lets nested reference types such as pShopTabRef get
            // their own fields filled.
            if (extra.Name.StartsWith("p"))
            {
                Fill(c, parts);
            }
        }
        if (t == typeof(GameObject))
        {
            return go;
        }
        // For component fields, the new component on go is returned, and the caller stores it in
        // the field.
        return go.AddComponent(t);
    }
}
