/*
 * Keeps item counts in PlayerPrefs under item_<id>, where an absent key counts as 0.
 */
using UnityEngine;

public class ItemManager
{
    public static ItemManager instance
    {
        get { return SingletonCS<ItemManager>.Instance; }
    }

    public int GetItemNum(int id)
    {
        return PlayerPrefs.GetInt("item_" + id);
    }

    public void SetItemNum(int id, int num)
    {
        // This overwrites the count; adding is done by the caller reading first and then writing.
        PlayerPrefs.SetInt("item_" + id, num);
    }
}
