/*
 * Persists the VIP purchase flag in PlayerPrefs under "vip" as 1 or 0; a missing key reads as
 * false.
 */
using UnityEngine;

public class VipManage
{
    public static VipManage GetInstance()
    {
        return SingletonCS<VipManage>.Instance;
    }

    public void SetIsBuyVip(bool isBuy)
    {
        PlayerPrefs.SetInt("vip", isBuy ? 1 : 0);
    }

    public bool GetIsBuyVip()
    {
        return PlayerPrefs.GetInt("vip") == 1;
    }
}
