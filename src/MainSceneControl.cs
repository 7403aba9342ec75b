using UnityEngine;

public class MainSceneControl
{
    static MainSceneControl m_instance;

    public static MainSceneControl Instance
    {
        get { return m_instance ?? (m_instance = new MainSceneControl()); }
    }

    public GameObject InstantiateActivity()
    {
        Debug.Log("menu: activity centre");
        return (GameObject)Object.Instantiate(Resources.Load("PreLoadUI/ActivityCenter"));
    }
}
