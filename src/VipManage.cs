using UnityEngine;

public class VipManage
{
    static VipManage m_instance;

    public static VipManage GetInstance()
    {
        if (m_instance == null)
            m_instance = new VipManage();
        return m_instance;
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
