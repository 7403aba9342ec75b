/*
 * Shows or hides the PanelBg and playerPanel children in answer to global show and hide events.
 * The handlers are registered in Awake and removed only in OnDestroy, not on disable, so the
 * events still reach this component while its own object is inactive.
 */
using UnityEngine;

public class Background3DUI : MonoBehaviour {
    GameObject bgGo;
    GameObject playerGo;
    void Awake()
    {
        bgGo = transform.Find("PanelBg").gameObject;
        playerGo = transform.Find("playerPanel").gameObject;

        vp_GlobalEvent.Register(EventName.SHOWBACKGROUND_3D, OnShow);
        vp_GlobalEvent.Register(EventName.HIDEBACKGROUND_3D, OnHide);
    }

    void OnDestroy()
    {
        // Unregistering on destroy keeps the global event from calling OnShow or OnHide on a
        // destroyed component.
        vp_GlobalEvent.Unregister(EventName.SHOWBACKGROUND_3D, OnShow);
        vp_GlobalEvent.Unregister(EventName.HIDEBACKGROUND_3D, OnHide);
    }

    /// <summary>
    /// The activeSelf checks skip redundant SetActive calls, and also work while this object is inactive.
    /// </summary>
    void OnShow()
    {
        if (!bgGo.activeSelf)
            bgGo.SetActive(true);
        if (!playerGo.activeSelf)
            playerGo.SetActive(true);
    }

    void OnHide()
    {
        if (bgGo.activeSelf)
            bgGo.SetActive(false);
        if (playerGo.activeSelf)
            playerGo.SetActive(false);
    }
}
