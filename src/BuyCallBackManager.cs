/// <summary>
/// Holds one static flag, which MoneyActivitySave.LoadAll sets when the saved money activity state
/// is 1.
/// </summary>
public class BuyCallBackManager
{
    public static bool m_isOpenMoneyActivity;
}
