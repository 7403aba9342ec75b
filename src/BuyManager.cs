/*
 * Checks and spends the player's gold or diamonds, and records one-off purchases in PlayerPrefs
 * under bought_<kind>. Balances come from PlayerDataManager on each call, so MoneyCheck followed
 * by CostMoney sees the current save.
 */
using System.Linq;
using UnityEngine;

public class BuyManager
{
    public enum EN_KindType { e_Golden_1_Buy, e_Golden_2_Buy, e_Golden_3_Buy, e_VIPPre, e_YellowAK47, e_YellowM82A1, e_NewBiePre, e_TJPre, e_JJPre, e_BestPre, e_CheapGift, e_FQGift, e_LQGift }

    public static BuyManager GetInstance()
    {
        return SingletonCS<BuyManager>.Instance;
    }

    public bool MoneyCheck(GameDefine.EN_UnitType type, float num)
    {
        PlayerDataManager player = PlayerDataManager.GetInstance();
        // Any type other than diamonds is checked against gold, and the float price is compared
        // with the int balance directly.
        return (type == GameDefine.EN_UnitType.UnitDiamond ? player.Diamonds : player.Gold) >= num;
    }

    public void CostMoney(GameDefine.EN_UnitType type, float num)
    {
        // The cost is truncated to int, so 9.7 takes 9. This method makes no balance check;
        // MoneyCheck does that.
        if (type == GameDefine.EN_UnitType.UnitDiamond)
            PlayerDataManager.GetInstance().Diamonds -= (int)num;
        else
            PlayerDataManager.GetInstance().Gold -= (int)num;
    }

    public bool IsHavedByKindId(EN_KindType kind)
    {
        // The key uses the enum name, as in bought_e_VIPPre, and a missing key reads 0, meaning
        // not bought.
        return PlayerPrefs.GetInt("bought_" + kind) == 1;
    }

    public void RecordBuy(EN_KindType kind)
    {
        PlayerPrefs.SetInt("bought_" + kind, 1);
    }

    // The ids of the weapon awards the player owns already.
    public int[] GoodIsHaveWeapon(GameDefine.ObjectInfo[] goods)
    {
        // Awards that are not weapons are skipped, and PlayerDataManager re-parses the saved
        // weapon list for each weapon award it checks.
        return goods.Where(g => g.m_type == GameDefine.EN_UnitType.UnitWeapon && PlayerDataManager.GetInstance().HaveWeapon(g.m_id)).Select(g => g.m_id).ToArray();
    }
}
