using UnityEngine;

public class ItemManager
{
    static ItemManager m_instance;

    public static ItemManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ItemManager();
            return m_instance;
        }
    }

    public int GetItemNum(int id)
    {
        return PlayerPrefs.GetInt("item_" + id);
    }

    public void SetItemNum(int id, int num)
    {
        PlayerPrefs.SetInt("item_" + id, num);
    }
}
