using UnityEngine;

public class GuideSystem
{
    public static GuideSystem Instance()
    {
        return SingletonCS<GuideSystem>.Instance;
    }

    // The saved tutorial step in progress; 0 when no tutorial runs.
    public bool isGuideIng()
    {
        return PlayerPrefs.GetInt("guide_step") != 0;
    }
}
