public class GuideManager
{
    static GuideManager m_instance;
    public static GuideManager Instance() => m_instance ??= new GuideManager();

    // Activities show only outside a running tutorial.
    public bool isShowActivity() => !GuideSystem.Instance().isGuideIng();
}
