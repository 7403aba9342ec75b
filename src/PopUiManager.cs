/*
 * Opens popups by instantiating the Resources/PopUI prefab named after the enum member, as in
 * PopUI/e_Vip, and each call creates a new object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUiManager
{
    public enum EN_PopType
    {
        e_CustomGet, e_CustomDialog, e_NetError, e_Vip, e_NewBie, e_OldMan, e_BestGod, e_FQGift, e_LQGift,
        e_CheapGift, e_NoticeBoard, e_CollectionActivity, e_QQBoard, e_DiamondGift
    }

    public static PopUiManager GetInstance()
    {
        return SingletonCS<PopUiManager>.Instance;
    }

    public GameObject ShowPopUI(EN_PopType type, bool isMask)
    {
        Debug.Log("popup: " + type);
        GameObject pop = (GameObject)Object.Instantiate(Resources.Load("PopUI/" + type));
        // Notice boards add their Board child to NoticeBoardData.NoticeBoardList.
        if (type == EN_PopType.e_NoticeBoard)
            NoticeBoardData.Instance.NoticeBoardList.Add(pop.transform.Find("Board"));
        return pop;
    }

    public void ShowPresentPopUI(EN_PopType type, string text, bool isMask, int buttonType = 0)
    {
        // The prefab needs a child named Text, which is filled right after the popup is created.
        ShowPopUI(type, isMask).transform.Find("Text").GetComponent<Text>().text = text;
        Debug.Log("popup text: " + text);
    }

    public void ShowDiamondGift(int needDiamond)
    {
        ShowPopUI(EN_PopType.e_DiamondGift, true);
    }
}
