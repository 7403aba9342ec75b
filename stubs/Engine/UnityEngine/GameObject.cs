// Stand-in for the Unity engine (UnityEngine): GameObject, the scene roots and path lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    internal static readonly List<GameObject> m_roots = new List<GameObject>();
    internal readonly List<Component> m_components = new List<Component>();
    internal bool m_activeSelf = true;
    internal bool m_inScene;

    public GameObject(string name) : this(name, true)
    {
    }

    // A GameObject made with inScene false is a prefab or a part of one: not in the scene, no messages.
    internal GameObject(string name, bool inScene)
    {
        this.name = name;
        // Component 0 is always a RectTransform, even where Unity would give a plain Transform.
        m_components.Add(new RectTransform { m_gameObject = this });
        m_inScene = inScene;
        if (inScene)
            m_roots.Add(this);
    }

    public Transform transform => (Transform)m_components[0];
    public GameObject gameObject => this;
    public bool activeSelf => m_activeSelf;
    public bool activeInHierarchy => m_activeSelf && !m_destroyed && (transform.m_parent?.gameObject.activeInHierarchy ?? m_inScene);
    internal string path => transform.m_parent == null ? name : transform.m_parent.gameObject.path + "/" + name;

    public void SetActive(bool value)
    {
        if (m_activeSelf == value)
            return;
        m_activeSelf = value;
        Refresh();
    }

    public T GetComponent<T>()
    {
        // A missing component is added and returned, unlike Unity, which returns null.
        return m_components.OfType<T>().FirstOrDefault() is T found ? found : (T)(object)AddComponent(typeof(T));
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    public Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type, true);
        component.m_gameObject = this;
        m_components.Add(component);
        (component as MonoBehaviour)?.Init();
        return component;
    }

    /// <summary>
    /// Unity returns null for a missing or inactive object; this stub also finds inactive ones and
    /// creates missing path parts.
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject found = Search(path);
        if (found)
            return found;
        string[] parts = path.Split('/');
        for (int n = parts.Length - 1; n > 0; n--)
        {
            found = Search(string.Join("/", parts, 0, n));
            if (found)
                return found.transform.Find(string.Join("/", parts, n, parts.Length - n)).gameObject;
        }
        found = new GameObject(parts[0]);
        return parts.Length == 1 ? found : found.transform.Find(path.Substring(parts[0].Length + 1)).gameObject;
    }

    // The scene object whose path ends with the given path, preferring one active in hierarchy.
    internal static GameObject Search(string path)
    {
        List<GameObject> matches = All().Where(go => go.path == path || go.path.EndsWith("/" + path)).ToList();
        return matches.FirstOrDefault(go => go.activeInHierarchy) ?? matches.FirstOrDefault();
    }

    internal static List<GameObject> All() => m_roots.SelectMany(root => root.Tree()).ToList();

    internal List<GameObject> Tree() => transform.m_children.SelectMany(child => child.gameObject.Tree()).Prepend(this).ToList();

    internal void Refresh()
    {
        foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
            behaviour.UpdateState();
        foreach (Transform child in transform.m_children.ToList())
            child.gameObject.Refresh();
    }

    internal GameObject Clone(Transform parent)
    {
        GameObject clone = new GameObject(name, false) { m_activeSelf = m_activeSelf };
        clone.transform.Attach(parent);
        // Only what a component's CopyFrom sets carries over, unlike Unity's Instantiate, which
        // copies every serialized field.
        foreach (Component component in m_components.Skip(1))
            clone.AddComponent(component.GetType()).CopyFrom(component);
        foreach (Transform child in transform.m_children)
            child.gameObject.Clone(clone.transform);
        return clone;
    }

    // OnDisable then OnDestroy for the whole tree, then it leaves the scene.
    internal void DestroyNow()
    {
        List<MonoBehaviour> dying = Tree().SelectMany(go => go.m_components).OfType<MonoBehaviour>().Where(b => !b.m_dying).ToList();
        dying.ForEach(b => b.m_dying = true);
        dying.ForEach(b => b.SendDisable());
        dying.ForEach(b => b.SendDestroy());
        transform.Detach();
        MarkDestroyed();
    }

    internal void MarkDestroyed()
    {
        foreach (GameObject go in Tree())
        {
            go.m_destroyed = true;
            go.m_components.ForEach(c => c.m_destroyed = true);
        }
    }
}
