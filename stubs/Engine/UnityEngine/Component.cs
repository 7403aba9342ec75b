// Stand-in for the Unity engine (UnityEngine): Component, a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    internal GameObject m_gameObject;

    public GameObject gameObject => m_gameObject;
    public Transform transform => m_gameObject.transform;

    public override string name { get => m_gameObject.name; set => m_gameObject.name = value; }

    public T GetComponent<T>()
    {
        return m_gameObject.GetComponent<T>();
    }

    internal virtual void CopyFrom(Component source)
    {
    }
}
