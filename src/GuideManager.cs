public class GuideManager
{
    static GuideManager m_instance;

    public static GuideManager Instance()
    {
        if (m_instance == null)
            m_instance = new GuideManager();
        return m_instance;
    }

    // Activities show only outside a running tutorial.
    public bool isShowActivity()
    {
        return !GuideSystem.Instance().isGuideIng();
    }
}
