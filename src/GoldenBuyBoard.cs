/*
 * Purchase board for an extra attempt at one challenge mode. Refresh reads that mode's saved
 * purchase count and looks up the diamond price from the golden_buy table. BuyGoldenTimes then
 * either charges the price, saves the new count and one attempt, or flags a shortfall and opens
 * the diamond gift popup. Refresh must run before any purchase, because curType, num and
 * needDiamond come only from it.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GoldenBuyBoard : MonoBehaviour
{
    private Text needDiamondText;
    private Text buyCountText;
    private Button buyButton;
    private Button closeButton;
    /// <summary>
    /// ObscuredInt and ObscuredFloat come from the anti-cheat library and are used here like int
    /// and float.
    /// </summary>
    private ObscuredInt num;
    private ObscuredFloat needDiamond;
    private EN_MODETYPE curType;

    void Awake ()
    {
        needDiamondText = transform.Find("Canvas/NeedDiamondText").GetComponent<Text>();
        buyCountText = transform.Find("Canvas/BuyCountText").GetComponent<Text>();
        buyButton = transform.Find("Canvas/BuyButton").GetComponent<Button>();
        closeButton = transform.Find("Canvas/CancelButton").GetComponent<Button>();

        buyButton.onClick.AddListener(BuyGoldenTimes);
        closeButton.onClick.AddListener(CloseWindow);
    }

    public void Refresh(EN_MODETYPE type)
    {
        curType = type;
        // The saved count is shown as num - 1 below, so a stored value of 3 shows two purchases
        // today.
        num = SaveManager.Instance.LoadGoldenTimesBuyCount(type);
        ObscuredInt rank = num;
        // Prices are capped at row 10: a count of 12 still reads row "10", so every purchase past
        // the tenth costs the same.
        if (rank > 10)
            rank = 10;

        needDiamond = golden_buy.Instance().getFloatById(rank.ToString(), "cost_diamond");
        needDiamondText.text = needDiamond.ToString();
        // With num at 1 the text reads 0 purchases today.
        buyCountText.text = "(今日已购买" + (num - 1).ToString() + "次)";
    }

    void BuyGoldenTimes()
    {
        if(BuyManager.GetInstance().MoneyCheck(GameDefine.EN_UnitType.UnitDiamond, needDiamond))
        {
            // The count is raised and saved before the money is taken, and the mode is given one
            // attempt in the same step.
            num++;
            SaveManager.Instance.SaveGoldenTimesBuyCount(curType, num);
            SaveManager.Instance.SaveGoldenTimes(curType, 1);
            BuyManager.GetInstance().CostMoney(GameDefine.EN_UnitType.UnitDiamond, needDiamond);
            // Only E_Golden1 to E_Golden3 send a spend report, with the price truncated to int and
            // the diamond balance after CostMoney.
            if (curType == EN_MODETYPE.E_Golden1)
            {
                DataReportManager.instance.useDiamond(BuyManager.EN_KindType.e_Golden_1_Buy, (int)needDiamond, PlayerDataManager.GetInstance().Diamonds);           
            }
            else if (curType == EN_MODETYPE.E_Golden2)
            {
                DataReportManager.instance.useDiamond(BuyManager.EN_KindType.e_Golden_2_Buy, (int)needDiamond, PlayerDataManager.GetInstance().Diamonds);   
            }
            else if (curType == EN_MODETYPE.E_Golden3)
            {
                DataReportManager.instance.useDiamond(BuyManager.EN_KindType.e_Golden_3_Buy, (int)needDiamond, PlayerDataManager.GetInstance().Diamonds);   
            }
            else if (curType == EN_MODETYPE.E_Golden4)
            {

            }
            gameObject.SetActive(false);
        }
        else
        {
            // Without enough diamonds the purchase source is recorded per mode before the board
            // hides and the diamond gift popup opens.
            if (curType == EN_MODETYPE.E_Golden1)
            {
                DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_golden_1Push;
            }
            else if (curType == EN_MODETYPE.E_Golden2)
            {
                DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_golden_2Push;
            }
            else if (curType == EN_MODETYPE.E_Golden3)
            {
                DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_golden_3Push;
            }
            else if (curType == EN_MODETYPE.E_Golden4)
            {

            }
            gameObject.SetActive(false);
            PresentModel.m_isDeficiency = true;
            // int.MaxValue is passed straight to ShowDiamondGift.
            PopUiManager.GetInstance().ShowDiamondGift(int.MaxValue);
        }
    }

    private void CloseWindow()
    {
        gameObject.SetActive(false);
    }
}
