/*
 * Holds static build settings: debug mode follows Unity's development-build flag, and UID reads
 * the saved uid on every access.
 */
using UnityEngine;

// Build switches.
public class FunctionSwitch
{
    public static bool m_isDebug { get { return Debug.isDebugBuild; } }
    public static bool m_isGuide = true;
    public static string VERSION = "1.3.0";
    public static string CHANNEL_NAME = "official";

    public static string UID
    {
        get { return SaveManager.Instance.GetUID().ToString(); }
    }
}
