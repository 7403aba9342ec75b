// Stand-in for the UFPS event system: vp_TargetEvent, callbacks registered and sent per target object and event name.
using System;

public static class vp_TargetEvent
{
    public static void Register(object target, string name, Action callback) => vp_GlobalEvent.Listeners(target, name).Add(callback);

    public static void Unregister(object target, string name, Action callback) => vp_GlobalEvent.Listeners(target, name).Remove(callback);

    public static void Send(object target, string name)
    {
        foreach (Delegate d in vp_GlobalEvent.Listeners(target, name).ToArray())
            (d as Action)?.Invoke();
    }
}

public static class vp_TargetEvent<T>
{
    public static void Register(object target, string name, Action<T> callback) => vp_GlobalEvent.Listeners(target, name).Add(callback);

    public static void Unregister(object target, string name, Action<T> callback) => vp_GlobalEvent.Listeners(target, name).Remove(callback);

    public static void Send(object target, string name, T arg1)
    {
        foreach (Delegate d in vp_GlobalEvent.Listeners(target, name).ToArray())
            (d as Action<T>)?.Invoke(arg1);
    }
}

public static class vp_TargetEvent<T, U>
{
    public static void Register(object target, string name, Action<T, U> callback) => vp_GlobalEvent.Listeners(target, name).Add(callback);

    public static void Unregister(object target, string name, Action<T, U> callback) => vp_GlobalEvent.Listeners(target, name).Remove(callback);

    public static void Send(object target, string name, T arg1, U arg2)
    {
        foreach (Delegate d in vp_GlobalEvent.Listeners(target, name).ToArray())
            (d as Action<T, U>)?.Invoke(arg1, arg2);
    }
}
