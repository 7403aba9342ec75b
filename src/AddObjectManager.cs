/*
 * Credits one award to the saved player data according to its unit type. Gold and diamonds add to
 * the PlayerDataManager totals, items add to the ItemManager count, and weapons join the owned
 * list. Each call logs the award with its source number.
 */
using UnityEngine;

public class AddObjectManager : SingletonCS<AddObjectManager>
{
    public void AddObjectByObjectInfo(GameDefine.ObjectInfo info, int source)
    {
        PlayerDataManager player = PlayerDataManager.GetInstance();
        // A type outside these four cases changes nothing, but the award is still logged.
        switch (info.m_type)
        {
            case GameDefine.EN_UnitType.UnitGold:
                player.Gold += info.m_num;
                break;
            case GameDefine.EN_UnitType.UnitDiamond:
                player.Diamonds += info.m_num;
                break;
            case GameDefine.EN_UnitType.UnitItem:
                // The count is read and then written back, so an item count of 3 with m_num 2 is
                // saved as 5.
                ItemManager.instance.SetItemNum(info.m_id, ItemManager.instance.GetItemNum(info.m_id) + info.m_num);
                break;
            case GameDefine.EN_UnitType.UnitWeapon:
                // m_num is ignored for weapons, and a weapon the player already owns leaves the
                // list unchanged.
                player.AddWeapon(info.m_id);
                break;
        }
        Debug.Log("add " + info.m_type + " " + info.m_id + " x" + info.m_num + " from source " + source);
    }
}
