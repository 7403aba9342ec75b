/*
 * Checks whether any owned weapon of a given type can be upgraded with the player's current gold.
 */
using UnityEngine;

// A weapon's type is in Config/weapon.csv; level L upgrades for Config/upgrade.csv row L's weapon_gold.
public class WeaponDataManager
{
    public const int WEAPON_TYPE_NUM = 4;

    public static WeaponDataManager instance
    {
        get { return SingletonCS<WeaponDataManager>.Instance; }
    }

    ConfigTable m_weapon = new ConfigTable("weapon");
    ConfigTable m_cost = new ConfigTable("upgrade");

    public bool IsWeaponTypeUp(int type)
    {
        foreach (PlayerDataManager.WeaponData weapon in PlayerDataManager.GetInstance().P_weaponData)
        {
            int level = PlayerPrefs.GetInt("weapon_level_" + weapon.m_weaponID, 1);
            // A weapon with no saved level counts as level 1 and is priced from cost row index 0;
            // a level above m_cost.num() fails before getInt is reached.
            if (m_weapon.getIntById(weapon.m_weaponID.ToString(), "type") == type && level <= m_cost.num()
                && m_cost.getInt(level - 1, "weapon_gold") <= PlayerDataManager.GetInstance().Gold)
                return true;
        }
        return false;
    }
}
