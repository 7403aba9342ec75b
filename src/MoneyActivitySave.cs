/*
 * Copies two static values to and from PlayerPrefs, and loading the flag also sets
 * BuyCallBackManager's boolean.
 */
using UnityEngine;

// The money (top-up) activity's saved state.
public class MoneyActivitySave
{
    public static int m_activityRmb;

    public static void LoadActivityRmb()
    {
        // LoadAll does not load this amount, so it needs its own call.
        m_activityRmb = PlayerPrefs.GetInt("money_activity_rmb");
    }

    public static void LoadAll()
    {
        MoneyActivityChange.m_isOpenMoney = PlayerPrefs.GetInt("money_activity_open");
        // Only the value 1 opens the activity; any other saved number, such as 2, reads as closed.
        BuyCallBackManager.m_isOpenMoneyActivity = MoneyActivityChange.m_isOpenMoney == 1;
    }

    public static void SaveAll()
    {
        PlayerPrefs.SetInt("money_activity_open", MoneyActivityChange.m_isOpenMoney);
        PlayerPrefs.SetInt("money_activity_rmb", m_activityRmb);
    }
}
