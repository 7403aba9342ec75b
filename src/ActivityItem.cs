/*
 * One row of a timed reward list. Awake caches child widgets by path and hides the award template
 * and all three buttons. CreateAward fills the grid with one cloned award view per reward, and
 * UpdateUI switches which button and time text show for the row's state. UpdateTime rewrites the
 * countdown only in Begin state. The UnGetButton, wired in OnEnable, runs GetAward, which grants
 * the rewards, saves a new online state and feeds it back through UpdateUI; CreateAward must have
 * run first, since GetAward reads the reward array it stores.
 */
using UnityEngine.UI;
using UnityEngine.Events;

public class ActivityItem : UnityEngine.MonoBehaviour
{
    AwardItem m_item;
    Text m_timeText;
    UnityEngine.Transform m_trans;
    UnityEngine.UI.HorizontalLayoutGroup m_grid;
    Button m_ungetButton;
    Button m_waitButton;
    Button m_getButton;
    /// <summary>
    /// Starts at the enum's zero value, so an UpdateUI call whose state converts to 0 is ignored
    /// until some other state has been applied.
    /// </summary>
    EN_ACTIVITYSTATE m_state;
    int m_awardID;
    int m_id;
    GameDefine.ObjectInfo[] m_awards;
    /// <summary>
    /// Holds only the most recent clone made by CreateAward.
    /// </summary>
    UnityEngine.GameObject go;

    private void Awake()
    {
        m_trans = transform;
        m_item = m_trans.Find("awardItem").GetComponent<AwardItem>();
        // The template stays hidden so it never shows as an award itself; each clone is switched
        // on separately in CreateAward.
        m_item.gameObject.SetActive(false);

        m_timeText = m_trans.Find("TimeText").GetComponent<Text>();
        m_grid = m_trans.Find("Grid").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        m_ungetButton = m_trans.Find("UnGetButton").GetComponent<Button>();
        m_waitButton = m_trans.Find("WaitButton").GetComponent<Button>();
        m_getButton = m_trans.Find("GetButton").GetComponent<Button>();
        m_ungetButton.gameObject.SetActive(false);
        m_getButton.gameObject.SetActive(false);
        m_waitButton.gameObject.SetActive(false);

        m_timeText.text = "未开始";
    }

    public void CreateAward(int award_id)
    {
        m_awardID = award_id;
        // The returned array sets both the number of clones made here and the rewards GetAward
        // later grants; an empty array creates no views.
        m_awards = RankManager.Instance.GetReward(m_awardID);
        for(int i = 0;i<m_awards.Length;i++)
        {
            m_item.gameObject.SetActive(false);
            go = Instantiate(m_item.gameObject) as UnityEngine.GameObject;
            go.SetActive(true);
            // SetParent with one argument keeps the world transform, so the next three lines reset
            // local position, rotation and scale to fit the clone into the layout grid at normal
            // size.
            go.transform.SetParent(m_grid.transform);
            go.transform.localPosition = UnityEngine.Vector3.zero;
            go.transform.localEulerAngles = UnityEngine.Vector3.zero;
            go.transform.localScale = UnityEngine.Vector3.one;

            AwardItem item = go.GetComponent<AwardItem>();
            // Each clone gets the reward at the same index, so with three rewards the grid ends up
            // with three views in array order.
            item.UpdateUI(m_awards[i]);
        }
    }

    public void UpdateUI(int state,int id)
    {
        // Only a change of state does anything. With m_state at Begin, a repeated Begin call keeps
        // the current widgets and m_id, and a CanGet call rebuilds them.
        if ((int)m_state != state)
        {
            m_waitButton.gameObject.SetActive(false);
            m_ungetButton.gameObject.SetActive(false);
            m_getButton.gameObject.SetActive(false);
            // Every button and the time text are hidden first, so after the switch only the
            // widgets of the new state are visible.
            m_timeText.gameObject.SetActive(false);
            m_state = (EN_ACTIVITYSTATE)state;
            m_id = id;
            switch (m_state)
            {
                case EN_ACTIVITYSTATE.UnBegin:
                    m_waitButton.gameObject.SetActive(false);
                    m_timeText.gameObject.SetActive(true);
                    m_timeText.text = "未开始";
                    break;
                case EN_ACTIVITYSTATE.Begin:
                    m_waitButton.gameObject.SetActive(true);
                    m_timeText.gameObject.SetActive(true);
                    break;
                case EN_ACTIVITYSTATE.CanGet:
                    // In CanGet the UnGetButton is shown, and that is the button OnEnable wires to
                    // GetAward.
                    m_ungetButton.gameObject.SetActive(true);
                    vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
                    m_timeText.gameObject.SetActive(false);
                    break;
                case EN_ACTIVITYSTATE.GetOver:
                    m_getButton.gameObject.SetActive(true);
                    m_timeText.gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Time is in seconds; 125.5 shows as "02:05" because the seconds part is truncated like the
    /// minutes, so it never shows 60.
    /// </summary>
    public void UpdateTime(float time)
    {
        if(m_state == EN_ACTIVITYSTATE.Begin)
            m_timeText.text = string.Format("剩余时间: <color=#00FF00>{0}:{1}</color>",((int)(time / 60)).ToString("00"), ((int)(time % 60)).ToString("00"));
    }

    void GetAward()
    {
        DataReportManager.instance.RecordFightButton("在线奖励" + m_id + "领取");
        for(int i = 0; i < m_awards.Length;i++)
        {
            // Every reward in the array is granted, each with 11 as the second argument.
            AddObjectManager.Instance.AddObjectByObjectInfo(m_awards[i], 11);
        }
        
        SaveManager.Instance.SetOnlineStates(m_id, 3);
        // The state just saved is read back and passed to UpdateUI, so the row's buttons follow
        // whatever SaveManager now holds for m_id.
        UpdateUI(SaveManager.Instance.OnlineStates[m_id], m_id);

        AudioMusicManager.PlayEffectByID("UI_button");
        // A non-empty result leads to the weapon tip; only when it is empty does the generic
        // success popup appear.
        int[] isHaveWeapons = BuyManager.GetInstance().GoodIsHaveWeapon(m_awards);
        if (isHaveWeapons.Length > 0)
        {
            PushManager.PushWeaponTip(isHaveWeapons);
        }
        else
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomGet, "领取成功",false);

        vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
    }

    void OnEnable()
    {
        // Adding on enable and clearing on disable keeps GetAward from being attached twice after
        // the row is re-enabled.
        m_ungetButton.onClick.AddListener(GetAward);
    }

    void OnDisable()
    {
        m_ungetButton.onClick.RemoveAllListeners();
    }
}
