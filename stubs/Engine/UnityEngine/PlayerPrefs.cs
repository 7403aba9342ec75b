// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept as a flat JSON object of strings in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    static string m_filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string path && path != ""
        ? path : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/menus/playerprefs.json");
    static Dictionary<string, string> m_data;

    public static string FilePath
    {
        get => m_filePath;
        set
        {
            m_filePath = value;
            m_data = null;
        }
    }

    static Dictionary<string, string> Data => m_data ??= File.Exists(m_filePath)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(m_filePath)) : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue = 0) =>
        Data.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;

    public static float GetFloat(string key, float defaultValue = 0f) =>
        Data.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;

    public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out string s) ? s : defaultValue;

    public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));

    public static void SetFloat(string key, float value) => SetString(key, value.ToString("R", CultureInfo.InvariantCulture));

    /// <summary>
    /// Every set, DeleteKey and DeleteAll rewrites the whole file at once, unlike Unity, which
    /// writes to disk on Save or when the application quits.
    /// </summary>
    public static void SetString(string key, string value)
    {
        Data[key] = value;
        Save();
    }

    public static bool HasKey(string key) => Data.ContainsKey(key);

    public static void DeleteKey(string key)
    {
        Data.Remove(key);
        Save();
    }

    public static void DeleteAll()
    {
        Data.Clear();
        Save();
    }

    public static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_filePath)));
        File.WriteAllText(m_filePath, JsonSerializer.Serialize(Data, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    }
}
