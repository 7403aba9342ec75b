// Stand-in for the Unity engine (UnityEngine): Application (platform, level loading) and RuntimePlatform.
namespace UnityEngine;

public enum RuntimePlatform
{
    OSXEditor,
    WindowsEditor,
    LinuxPlayer
}

public static class Application
{
    public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    public static string loadedLevelName { get; internal set; }

    public static void LoadLevel(string name)
    {
        Debug.Log("LoadLevel " + name);
        loadedLevelName = name;
    }
}
