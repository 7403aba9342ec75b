public class GuideManager
{
    public static GuideManager Instance()
    {
        return SingletonCS<GuideManager>.Instance;
    }

    // Activities show only outside a running tutorial.
    public bool isShowActivity()
    {
        return !GuideSystem.Instance().isGuideIng();
    }
}
