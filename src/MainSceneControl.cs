/*
 * Creates a new ActivityCenter object from Resources/PreLoadUI on each call and returns it,
 * without caching.
 */
using UnityEngine;

public class MainSceneControl : SingletonCS<MainSceneControl>
{
    public GameObject InstantiateActivity()
    {
        Debug.Log("menu: activity centre");
        return (GameObject)Object.Instantiate(Resources.Load("PreLoadUI/ActivityCenter"));
    }
}
