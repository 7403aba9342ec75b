/// <summary>
/// Holds the static open state of the money activity, which MoneyActivitySave loads and saves.
/// </summary>
public class MoneyActivityChange
{
    public static int m_isOpenMoney;
}
