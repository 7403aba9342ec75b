using UnityEngine;

/// <summary>
/// Shows or hides the 3D background and player panel in response to global events, for as long as
/// this object exists.
/// </summary>
public class Background3DUI : MonoBehaviour {
    GameObject bgGo;
    GameObject playerGo;
    void Awake()
    {
        bgGo = transform.Find("PanelBg").gameObject;
        playerGo = transform.Find("playerPanel").gameObject;

        // Registered in Awake and released in OnDestroy, so it still reacts while inactive.
        vp_GlobalEvent.Register(EventName.SHOWBACKGROUND_3D, OnShow);
        vp_GlobalEvent.Register(EventName.HIDEBACKGROUND_3D, OnHide);
    }

    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.SHOWBACKGROUND_3D, OnShow);
        vp_GlobalEvent.Unregister(EventName.HIDEBACKGROUND_3D, OnHide);
    }

    /// <summary>
    /// The activeInHierarchy checks skip redundant SetActive calls.
    /// </summary>
    void OnShow()
    {
        if (!bgGo.activeInHierarchy)
            bgGo.SetActive(true);
        if (!playerGo.activeInHierarchy)
            playerGo.SetActive(true);
    }

    void OnHide()
    {
        if (bgGo.activeInHierarchy)
            bgGo.SetActive(false);
        if (playerGo.activeInHierarchy)
            playerGo.SetActive(false);
    }
}
