// Stand-in for the Unity engine (UnityEngine): MonoBehaviour and its messages, sent by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
    const BindingFlags k_declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    internal static readonly List<MonoBehaviour> m_pendingStarts = new List<MonoBehaviour>();
    static readonly Dictionary<(Type, string), MethodInfo> m_messages = new Dictionary<(Type, string), MethodInfo>();
    internal bool m_awake;
    internal bool m_on;
    internal bool m_started;
    internal bool m_dying;

    // A [SerializeField] Sprite[] that no scene filled gets blank sprites named "<field>[i]".
    internal void Init()
    {
        for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (FieldInfo field in t.GetFields(k_declared))
                if (field.FieldType == typeof(Sprite[]) && field.IsDefined(typeof(SerializeField)) && field.GetValue(this) == null)
                    field.SetValue(this, Enumerable.Range(0, 8).Select(i => new Sprite(field.Name + "[" + i + "]")).ToArray());
        UpdateState();
    }

    // Sends Awake, OnEnable or OnDisable as the object's active state and `enabled` require.
    internal override void UpdateState()
    {
        if (m_destroyed || m_dying)
            return;
        if (!m_awake && gameObject.activeInHierarchy)
        {
            m_awake = true;
            SendMessage("Awake");
        }
        bool on = m_enabled && gameObject.activeInHierarchy;
        if (on == m_on || m_dying)
            return;
        m_on = on;
        // Start waits in this queue for RunStarts, which the player runs after each command and
        // before each frame, so unlike Unity it can run with no frame passed.
        if (on && !m_started && !m_pendingStarts.Contains(this))
            m_pendingStarts.Add(this);
        SendMessage(on ? "OnEnable" : "OnDisable");
    }

    internal void SendDisable()
    {
        if (m_on)
        {
            m_on = false;
            SendMessage("OnDisable");
        }
    }

    internal void SendDestroy()
    {
        if (m_awake)
            SendMessage("OnDestroy");
    }

    internal void DestroyNow()
    {
        if (m_dying)
            return;
        m_dying = true;
        SendDisable();
        SendDestroy();
        // The component leaves its object at once, whereas Unity removes it only at the end of the
        // frame.
        gameObject.m_components.Remove(this);
        m_destroyed = true;
    }

    internal static void RunStarts()
    {
        while (m_pendingStarts.Count > 0)
        {
            MonoBehaviour behaviour = m_pendingStarts[0];
            m_pendingStarts.RemoveAt(0);
            if (behaviour.m_on && !behaviour.m_started)
            {
                behaviour.m_started = true;
                behaviour.SendMessage("Start");
            }
        }
    }

    internal static List<MonoBehaviour> Live() => GameObject.All().SelectMany(go => go.m_components).OfType<MonoBehaviour>().Where(b => b.m_on).ToList();

    // Finds the message with any visibility, also inherited; an exception in it is logged, as Unity does.
    internal void SendMessage(string message, params object[] args)
    {
        if (!m_messages.TryGetValue((GetType(), message), out MethodInfo method))
        {
            for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethod(message, k_declared);
            m_messages[(GetType(), message)] = method;
        }
        try
        {
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e);
        }
    }
}
