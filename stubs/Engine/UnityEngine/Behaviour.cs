// Stand-in for the Unity engine (UnityEngine): Behaviour, a component that can be enabled.
namespace UnityEngine;

public class Behaviour : Component
{
    internal bool m_enabled = true;

    public bool enabled
    {
        get => m_enabled;
        set
        {
            m_enabled = value;
            UpdateState();
        }
    }

    internal virtual void UpdateState()
    {
    }
}
