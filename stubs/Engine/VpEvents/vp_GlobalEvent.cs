// Stand-in for the UFPS event system: vp_GlobalEvent, callbacks registered and sent by event name.
using System;
using System.Collections.Generic;
using vp_events;

public static class vp_GlobalEvent
{
    // Global callbacks are kept under the target null, vp_TargetEvent's under their target.
    internal static readonly Dictionary<(object, string), List<Delegate>> m_callbacks = new Dictionary<(object, string), List<Delegate>>();

    internal static List<Delegate> Listeners(object target, string name)
    {
        if (!m_callbacks.TryGetValue((target, name), out List<Delegate> list))
            m_callbacks[(target, name)] = list = new List<Delegate>();
        return list;
    }

    public static void Register(string name, vp_GlobalCallback callback) => Listeners(null, name).Add(callback);

    public static void Unregister(string name, vp_GlobalCallback callback) => Listeners(null, name).Remove(callback);

    public static void Send(string name)
    {
        foreach (Delegate d in Listeners(null, name).ToArray())
            (d as vp_GlobalCallback)?.Invoke();
    }
}

public static class vp_GlobalEvent<T>
{
    public static void Register(string name, vp_GlobalCallback<T> callback) => vp_GlobalEvent.Listeners(null, name).Add(callback);

    public static void Unregister(string name, vp_GlobalCallback<T> callback) => vp_GlobalEvent.Listeners(null, name).Remove(callback);

    public static void Send(string name, T arg1)
    {
        foreach (Delegate d in vp_GlobalEvent.Listeners(null, name).ToArray())
            (d as vp_GlobalCallback<T>)?.Invoke(arg1);
    }
}

public static class vp_GlobalEvent<T, U>
{
    public static void Register(string name, vp_GlobalCallback<T, U> callback) => vp_GlobalEvent.Listeners(null, name).Add(callback);

    public static void Unregister(string name, vp_GlobalCallback<T, U> callback) => vp_GlobalEvent.Listeners(null, name).Remove(callback);

    public static void Send(string name, T arg1, U arg2)
    {
        foreach (Delegate d in vp_GlobalEvent.Listeners(null, name).ToArray())
            (d as vp_GlobalCallback<T, U>)?.Invoke(arg1, arg2);
    }
}
