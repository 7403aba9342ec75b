// What the loading scene starts.
public class GlobalLevelData : SingletonCS<GlobalLevelData>
{
    /// <summary>
    /// Holds the default 0 until SetModeType is called, while the named modes start at 2.
    /// </summary>
    public EN_MODETYPE m_modeType;
    public int m_scrollLevelCount;
    public string m_curScene;

    public void SetModeType(EN_MODETYPE type)
    {
        m_modeType = type;
    }

    /// <summary>
    /// The count is stored as given, with no range enforced.
    /// </summary>
    public void SetScrollLevelCount(int count)
    {
        m_scrollLevelCount = count;
    }
}
