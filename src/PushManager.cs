/*
 * Shows popups tied to trigger points in the push_point table, plus a popup that lists weapon ids.
 */
using System;

public class PushManager : SingletonCS<PushManager>
{
    ConfigTable m_table = new ConfigTable("push_point");

    public static void PushWeaponTip(int[] weaponIds)
    {
        // The ids are joined with commas after a fixed prefix, so {1001, 1101} gives 1001,1101.
        PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomGet, "领取成功\n已拥有武器：" + string.Join(",", weaponIds), false);
    }

    public void PushPoint(string point, string level)
    {
        for (int i = 0; i < m_table.num(); i++)
            if (m_table.get(i, "point") == point && m_table.get(i, "level") == level)
                PopUiManager.GetInstance().ShowPopUI(Enum.Parse<PopUiManager.EN_PopType>(m_table.get(i, "pop")), true);
    }
}
