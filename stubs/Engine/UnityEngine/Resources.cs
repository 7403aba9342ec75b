// Stand-in for the Unity engine (UnityEngine): Resources, text files under Resources and placeholder prefabs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine;

public static class Resources
{
    static readonly Dictionary<string, GameObject> m_prefabs = new Dictionary<string, GameObject>();

    public static Object Load(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        foreach (string extension in new[] { ".csv", ".txt" })
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
            if (File.Exists(file))
                return new TextAsset(name, File.ReadAllText(file));
        }
        // Where no .csv or .txt file exists, a placeholder prefab is made once per path, unlike
        // Unity, which returns null.
        if (!m_prefabs.TryGetValue(path, out GameObject prefab))
        {
            prefab = new GameObject(name, false);
            Type script = UnityPlayer.FindType(name, typeof(MonoBehaviour));
            if (script != null)
                prefab.AddComponent(script);
            m_prefabs[path] = prefab;
        }
        return prefab;
    }

    internal static void Clear()
    {
        foreach (GameObject prefab in m_prefabs.Values)
            prefab.MarkDestroyed();
        m_prefabs.Clear();
    }
}
