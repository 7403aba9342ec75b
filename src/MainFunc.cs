/*
 * Switches between full-screen menus: each goto method opens one menu prefab by name from
 * Resources/Menu and hides the menu shown before it. Opened menus are cached by name and
 * reactivated on later visits, so a prefab is instantiated again only if its object was destroyed.
 * back hides the current menu and shows m_mainMenu.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MainFunc
{
    public static GameObject m_activityMenu;
    public static GameObject m_currentMenu;
    public static GameObject m_mainMenu;
    public static GameObject m_effectMainButton;
    public static GameObject m_turnActCanvas;
    static Dictionary<string, GameObject> m_menus = new Dictionary<string, GameObject>();

    static GameObject OpenMenu(string name)
    {
        Debug.Log("menu: open " + name);
        if (m_currentMenu)
            m_currentMenu.SetActive(false);
        GameObject menu;
        // The null test also catches a cached menu whose object was destroyed, which Unity's ==
        // reports as null, and loads it again.
        if (!m_menus.TryGetValue(name, out menu) || menu == null)
            m_menus[name] = menu = (GameObject)Object.Instantiate(Resources.Load("Menu/" + name));
        menu.SetActive(true);
        // The opened menu becomes current, so the next open or back hides it.
        return m_currentMenu = menu;
    }

    public static void back()
    {
        Debug.Log("menu: back to main");
        // Nothing changes when the main menu is already current. If m_mainMenu is unset,
        // m_currentMenu becomes null and the next open hides nothing.
        if (m_currentMenu != m_mainMenu)
        {
            if (m_currentMenu)
                m_currentMenu.SetActive(false);
            m_currentMenu = m_mainMenu;
            if (m_mainMenu)
                m_mainMenu.SetActive(true);
        }
    }

    public static void gotoEquip()
    {
        OpenMenu("EquipCanvas");
    }

    public static void gotoWeapon(int weaponId)
    {
        // The weapon id is only logged, so every id opens the same canvas.
        Debug.Log("menu: weapon " + weaponId);
        OpenMenu("WeaponCanvas");
    }

    public static void gotoShop(GameDefine.EN_GoodType type)
    {
        // The shop page is only logged, so every page type opens the same canvas.
        Debug.Log("menu: shop page " + type);
        OpenMenu("ShopCanvas");
    }

    public static void GotoTurn()
    {
        OpenMenu("TurnCanvas");
    }

    public static void GotoDrone()
    {
        OpenMenu("DroneCanvas");
    }

    public static void GotoTurnAct()
    {
        // The turn activity canvas is also kept in m_turnActCanvas.
        m_turnActCanvas = OpenMenu("TurnActCanvas");
    }
}
