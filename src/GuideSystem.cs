using UnityEngine;

public class GuideSystem
{
    static GuideSystem m_instance;
    public static GuideSystem Instance() => m_instance ??= new GuideSystem();

    // The saved tutorial step in progress; 0 when no tutorial runs.
    public bool isGuideIng() => PlayerPrefs.GetInt("guide_step") != 0;
}
