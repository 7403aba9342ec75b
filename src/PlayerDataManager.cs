/*
 * Gives access to the player's saved currency, level and owned weapons, each read from or written
 * to PlayerPrefs on every access. The weapon list is stored as one '|'-joined string of ids and
 * rebuilt into WeaponData objects at each read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerDataManager
{
    public class WeaponData
    {
        public int m_weaponID;
    }

    public static PlayerDataManager GetInstance()
    {
        return SingletonCS<PlayerDataManager>.Instance;
    }

    public int Diamonds
    {
        get { return PlayerPrefs.GetInt("diamonds"); }
        set { PlayerPrefs.SetInt("diamonds", value); }
    }

    public int Gold
    {
        get { return PlayerPrefs.GetInt("gold"); }
        set { PlayerPrefs.SetInt("gold", value); }
    }

    public int GetPlayerLevel()
    {
        // The level starts at 1 when no key is saved.
        return PlayerPrefs.GetInt("hero_level", 1);
    }

    // Owned weapons; weapon 1001 is owned from the start.
    public List<WeaponData> P_weaponData
    {
        // Each read parses the string anew, so changes to the returned list are not saved;
        // "1001|1101" gives two entries.
        get { return PlayerPrefs.GetString("weapons", "1001").Split('|').Select(id => new WeaponData { m_weaponID = int.Parse(id) }).ToList(); }
    }

    // Every member reads the save on each call, so there is nothing to load here.
    public void initPlayerData()
    {
    }

    public bool HaveWeapon(int id)
    {
        return P_weaponData.Exists(w => w.m_weaponID == id);
    }

    public void AddWeapon(int id)
    {
        // Appends to the current list, and with no saved key the default 1001 is written too, so
        // adding 1101 saves "1001|1101".
        if (!HaveWeapon(id))
            PlayerPrefs.SetString("weapons", string.Join("|", P_weaponData.Select(w => w.m_weaponID)) + "|" + id);
    }
}
