using UnityEngine;

public class ItemManager
{
    static ItemManager m_instance;
    public static ItemManager instance => m_instance ??= new ItemManager();

    public int GetItemNum(int id) => PlayerPrefs.GetInt("item_" + id);
    public void SetItemNum(int id, int num) => PlayerPrefs.SetInt("item_" + id, num);
}
