/*
 * Fills one award slot by choosing an icon sprite name from the award type and writing the amount
 * into the Num text.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardItem : MonoBehaviour
{
    public void UpdateUI(GameDefine.ObjectInfo info)
    {
        // Items and weapons both use icon_<id>, so id 1001 gives icon_1001.
        string icon = info.m_type == GameDefine.EN_UnitType.UnitGold ? "icon_gold"
            : info.m_type == GameDefine.EN_UnitType.UnitDiamond ? "icon_diamond"
            : "icon_" + info.m_id;
        transform.Find("Icon").GetComponent<Image>().sprite = IconManager.Instance.GetSpriteByImgName(icon);
        transform.Find("Num").GetComponent<Text>().text = info.m_num.ToString();
    }
}
