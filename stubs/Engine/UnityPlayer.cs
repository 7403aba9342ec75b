// Stand-in for the Unity player: runs the scene from commands read on standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class UnityPlayer
{
    static readonly Dictionary<(string, Type), Type> m_types = new Dictionary<(string, Type), Type>();

    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Debug.isDebugBuild = args.Contains("--development");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Execute(line);
    }

    public static void Execute(string line)
    {
        List<string> words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
        if (words.Count == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            string reply = Run(words[0], words.Skip(1).ToList());
            if (!string.IsNullOrEmpty(reply))
                Console.WriteLine(reply);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        // Pending Start messages go out after every command, so a script just loaded starts before
        // any frame runs.
        MonoBehaviour.RunStarts();
    }

    static string Run(string command, List<string> args)
    {
        switch (command)
        {
            case "load":
                Type type = FindType(args[0], typeof(MonoBehaviour)) ?? throw new ArgumentException("no MonoBehaviour " + args[0]);
                GameObject go = new GameObject(type.Name);
                if (args.Count > 1)
                    go.transform.SetParent(GameObject.Find(args[1]).transform);
                go.AddComponent(type);
                return "loaded " + type.Name;
            case "click":
                return Click(args[0]);
            case "call":
                return Call(args[0], args[1], args.Skip(2).ToList());
            case "set":
                FieldInfo field = (FindType(args[0], typeof(object)) ?? throw new ArgumentException("no type " + args[0])).GetField(args[1], BindingFlags.Public | BindingFlags.Static)
                    ?? throw new ArgumentException("no static field " + args[0] + "." + args[1]);
                field.SetValue(null, Convert(args[2], field.FieldType));
                return "set " + args[0] + "." + args[1] + " = " + field.GetValue(null);
            case "send":
                return "sent " + args[0] + " (" + Raise(vp_GlobalEvent.Listeners(null, args[0]).ToArray(), args.Skip(1)) + " listeners)";
            case "target":
                GameObject target = GameObject.Search(args[0]);
                if (!target)
                    return "no object " + args[0];
                Delegate[] listeners = target.m_components.Prepend<object>(target).SelectMany(key => vp_GlobalEvent.Listeners(key, args[1])).ToArray();
                return "sent " + args[1] + " to " + args[0] + " (" + Raise(listeners, args.Skip(2)) + " listeners)";
            case "frame":
                int frames = args.Count > 0 ? int.Parse(args[0]) : 1;
                Frame(frames);
                return "ran " + frames + (frames == 1 ? " frame" : " frames");
            case "focus":
                foreach (MonoBehaviour behaviour in MonoBehaviour.Live())
                    if (behaviour.m_on)
                        behaviour.SendMessage("OnApplicationFocus", true);
                return "focused";
            case "show":
                return string.Join("\n", GameObject.All().Select(Describe));
            case "quit":
                return null;
        }
        return "unknown command " + command;
    }

    /// <summary>
    /// Each frame sends Start then Update only; FixedUpdate and LateUpdate, which Unity also sends
    /// every frame, never go out.
    /// </summary>
    public static void Frame(int n)
    {
        for (int i = 0; i < n; i++)
        {
            MonoBehaviour.RunStarts();
            foreach (MonoBehaviour behaviour in MonoBehaviour.Live())
                if (behaviour.m_on && behaviour.m_started)
                    behaviour.SendMessage("Update");
        }
    }

    /// <summary>
    /// Roots are only marked destroyed, with no OnDisable or OnDestroy, unlike a Unity scene
    /// unload, which sends both.
    /// </summary>
    public static void Reset()
    {
        foreach (GameObject root in GameObject.m_roots)
            root.MarkDestroyed();
        GameObject.m_roots.Clear();
        Resources.Clear();
        vp_GlobalEvent.m_callbacks.Clear();
        MonoBehaviour.m_pendingStarts.Clear();
        Application.loadedLevelName = null;
    }

    internal static Type FindType(string name, Type baseType)
    {
        if (m_types.TryGetValue((name, baseType), out Type found))
            return found;
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a != typeof(UnityPlayer).Assembly))
        {
            try
            {
                found ??= assembly.GetTypes().FirstOrDefault(t => t.Name == name && (!t.IsAbstract || t.IsSealed) && baseType.IsAssignableFrom(t));
            }
            catch (Exception)
            {
            }
        }
        return m_types[(name, baseType)] = found;
    }

    static string Click(string path)
    {
        GameObject go = GameObject.Search(path);
        Button button = go ? go.m_components.OfType<Button>().FirstOrDefault() : null;
        if (button == null)
            return (go ? "no button " : "no object ") + path;
        if (!go.activeInHierarchy)
            return "ignored " + path + ": inactive";
        if (!button.interactable)
            return "ignored " + path + ": not interactable";
        button.onClick.Invoke();
        return "clicked " + path;
    }

    static string Call(string typeName, string methodName, List<string> args)
    {
        Type type = FindType(typeName, typeof(object)) ?? throw new ArgumentException("no type " + typeName);
        MethodInfo method = null;
        for (Type t = type; method == null && t != null; t = t.BaseType)
            method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Count);
        if (method == null)
            throw new ArgumentException("no method " + typeName + "." + methodName + " with " + args.Count + " arguments");
        object instance = null;
        if (!method.IsStatic)
        {
            List<Component> live = GameObject.All().SelectMany(go => go.m_components).Where(type.IsInstanceOfType).ToList();
            instance = live.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? live.FirstOrDefault() ?? throw new ArgumentException("no live " + typeName);
        }
        object result = method.Invoke(instance, Convert(args, method.GetParameters()));
        return "called " + typeName + "." + methodName + (method.ReturnType == typeof(void) ? "" : " -> " + (result ?? "null"));
    }

    static int Raise(Delegate[] listeners, IEnumerable<string> args)
    {
        foreach (Delegate listener in listeners)
            listener.DynamicInvoke(Convert(args.ToList(), listener.GetType().GetMethod("Invoke").GetParameters()));
        return listeners.Length;
    }

    static object[] Convert(List<string> args, ParameterInfo[] parameters)
    {
        return parameters.Select((p, i) => i >= args.Count ? (p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)
            : Convert(args[i], p.ParameterType)).ToArray();
    }

    static object Convert(string arg, Type type)
    {
        return type == typeof(string) ? arg
            : type.IsEnum ? Enum.Parse(type, arg, true)
            : System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static string Describe(GameObject go)
    {
        string line = new string(' ', go.path.Count(c => c == '/') * 2) + go.name + (go.activeSelf ? "" : " (off)");
        foreach (Component c in go.m_components)
        {
            if (c is Text text)
                line += " text=\"" + text.text.Replace("\n", "\\n") + "\"";
            else if (c is Button button)
                line += button.interactable ? " button interactable" : " button locked";
            else if (c is Image image && image.sprite != null)
                line += " sprite=" + image.sprite.name;
        }
        return line;
    }
}
