// Stand-in for the Unity engine (UnityEngine): Transform, the hierarchy of GameObjects.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal Transform m_parent;
    internal readonly List<Transform> m_children = new List<Transform>();

    public Vector3 localPosition { get; set; }
    public Vector3 localEulerAngles { get; set; }
    public Vector3 localScale { get; set; } = Vector3.one;
    public int childCount => m_children.Count;
    public Transform parent { get => m_parent; set => SetParent(value); }

    public Transform GetChild(int index) => m_children[index];

    // A transform without a parent is a scene root; the objects below get the messages of their new state.
    public void SetParent(Transform parent)
    {
        Detach();
        Attach(parent);
        if (parent == null)
        {
            gameObject.m_inScene = true;
            GameObject.m_roots.Add(gameObject);
        }
        gameObject.Refresh();
    }

    internal void Attach(Transform parent)
    {
        m_parent = parent;
        parent?.m_children.Add(this);
    }

    internal void Detach()
    {
        m_parent?.m_children.Remove(this);
        m_parent = null;
        GameObject.m_roots.Remove(gameObject);
        gameObject.m_inScene = false;
    }

    // Missing children along the path are created, blank and active.
    public Transform Find(string path)
    {
        Transform current = this;
        foreach (string part in path.Split('/'))
        {
            Transform next = current.m_children.Find(child => child.name == part);
            if (next == null)
            {
                next = new GameObject(part, false).transform;
                next.Attach(current);
            }
            current = next;
        }
        return current;
    }
}
