using UnityEngine;

public class GuideSystem
{
    static GuideSystem m_instance;

    public static GuideSystem Instance()
    {
        if (m_instance == null)
            m_instance = new GuideSystem();
        return m_instance;
    }

    // The saved tutorial step in progress; 0 when no tutorial runs.
    public bool isGuideIng()
    {
        return PlayerPrefs.GetInt("guide_step") != 0;
    }
}
