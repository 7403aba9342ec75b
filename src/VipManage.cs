using UnityEngine;

public class VipManage
{
    static VipManage m_instance;
    public static VipManage GetInstance() => m_instance ??= new VipManage();

    public void SetIsBuyVip(bool isBuy) => PlayerPrefs.SetInt("vip", isBuy ? 1 : 0);
    public bool GetIsBuyVip() => PlayerPrefs.GetInt("vip") == 1;
}
