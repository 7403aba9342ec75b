// The player's wealth as the money activity last saw it.
public class WealthChange
{
    public static int m_gold;
    public static int m_diamonds;

    public static void UpdateData()
    {
        m_gold = PlayerDataManager.GetInstance().Gold;
        m_diamonds = PlayerDataManager.GetInstance().Diamonds;
    }
}
