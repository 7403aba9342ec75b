// Stand-in for the Unity engine (UnityEngine): base of every engine object; Instantiate and Destroy.
namespace UnityEngine;

public class Object
{
    internal bool m_destroyed;
    string m_name = "";

    public virtual string name { get => m_name; set => m_name = value; }

    public static Object Instantiate(Object original)
    {
        GameObject source = original as GameObject ?? ((Component)original).gameObject;
        GameObject clone = source.Clone(null);
        clone.name = source.name + "(Clone)";
        clone.transform.SetParent(null);
        return original is Component component ? clone.m_components[source.m_components.IndexOf(component)] : clone;
    }

    /// <summary>
    /// Destruction happens at once, unlike Unity's Destroy, which waits until the end of the
    /// current frame; DestroyImmediate is this same call.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject go && go)
            go.DestroyNow();
        else if (obj is MonoBehaviour behaviour && behaviour)
            behaviour.DestroyNow();
    }

    public static void DestroyImmediate(Object obj) => Destroy(obj);

    // A destroyed object equals null, as in Unity.
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

    public static bool operator !=(Object a, Object b) => !(a == b);

    public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.m_destroyed;

    public override bool Equals(object other) => base.Equals(other);

    public override int GetHashCode() => base.GetHashCode();

    public override string ToString() => name + " (" + GetType().Name + ")";
}
