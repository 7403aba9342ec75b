/*
 * Keeps the last popup place and turns each report call into a log line, reached through a
 * SingletonCS instance.
 */
using UnityEngine;

// Analytics records; there is no analytics service here, so each record is logged.
public class DataReportManager
{
    public enum EN_ITEMSOURCE { ITEM_MAINGIFT, ITEM_golden_1Push, ITEM_golden_2Push, ITEM_golden_3Push }

    public static DataReportManager instance
    {
        get { return SingletonCS<DataReportManager>.Instance; }
    }

    EN_ITEMSOURCE m_popPlace;

    public EN_ITEMSOURCE POP_PLACE
    {
        get { return m_popPlace; }
        set
        {
            // Each assignment both stores and logs the place, so it is reported even when the
            // value repeats.
            m_popPlace = value;
            Debug.Log("report pop place " + value);
        }
    }

    public void RecordFightButton(string name)
    {
        Debug.Log("report fight button " + name);
    }

    public void RecordButton(string name)
    {
        Debug.Log("report button " + name);
    }

    public void useDiamond(BuyManager.EN_KindType kind, int cost, int left)
    {
        // For example, kind e_VIPPre, cost 50 and left 120 logs "report diamonds used e_VIPPre 50,
        // left 120".
        Debug.Log("report diamonds used " + kind + " " + cost + ", left " + left);
    }
}
