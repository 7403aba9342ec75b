using UnityEngine;

// Equipment slots 0..EQUIP_NUM-1; level L upgrades for Config/upgrade.csv row L's equip_gold (no row: max level).
public class EquipDataManager : SingletonCS<EquipDataManager>
{
    public const int EQUIP_NUM = 4;

    ConfigTable m_cost = new ConfigTable("upgrade");

    public bool EquipCanUpgrade()
    {
        for (int i = 0; i < EQUIP_NUM; i++)
        {
            int level = PlayerPrefs.GetInt("equip_level_" + i, 1);
            if (level <= m_cost.num() && m_cost.getInt(level - 1, "equip_gold") <= PlayerDataManager.GetInstance().Gold)
                return true;
        }
        return false;
    }
}
