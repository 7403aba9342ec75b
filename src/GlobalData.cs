/*
 * Holds process-wide static flags shared by the menus, plus the last played version, which unlike
 * the flags is kept in PlayerPrefs.
 */
using UnityEngine;

public class GlobalData
{
    public enum GameMode { NormalBattle = 1 }

    public static bool m_exitToEquip;
    public static bool m_exitToWeapon;
    public static bool m_exitToShop;
    /// <summary>
    /// This flag starts true at each launch, because the static fields are reset on every restart.
    /// </summary>
    public static bool m_firstLogin = true;
    public static bool m_isNewPlayer;
    public static bool m_inGame;
    public static bool m_collectionActivityIsOpen;
    public static bool m_qqActivityIsOpen;
    public static bool m_turnActivityIsOpen;

    // Saved, so the last played version survives restarts.
    public static string m_lastversion
    {
        get { return PlayerPrefs.GetString("last_version"); }
        set { PlayerPrefs.SetString("last_version", value); }
    }
}
