/*
 * Menu for four daily challenge modes, E_Golden1 to E_Golden4. Refresh locks or unlocks each
 * button from config rows 101 to 104 and shows its remaining attempt count, and every button leads
 * through EnterGolden. While the saved count is positive, CheckGoldenTimes stamps today's date if
 * the stored one is older and the game loads the battle. Otherwise RequestNetTime asks a server
 * for the time, and GetNetTime chooses between a date-mismatch warning, a new-day reset followed
 * by battle, or the purchase board. curType carries the chosen mode from the click to the callback
 * and the board.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using BestHTTP;

public class GoldenCanvas : MonoBehaviour
{ 
    Button m_goldButton;
    Text m_goldText;
    Button m_crackButton;
    Text m_crackText;
    Button m_zombieButton;
    Text m_zombieText;
    Button m_blastButton;
    Text m_blastText;
    GameObject m_crackLock;
    GameObject m_zombieLock;
    GameObject m_blastLock;
    Transform m_trans;
    /// <summary>
    /// Set by CheckGoldenTimes; GetNetTime and ShowGoldenBuyBoard use it after the server reply
    /// arrives, so it must hold the mode of the latest click.
    /// </summary>
    private EN_MODETYPE curType;
    /// <summary>
    /// Non-null only while a time request is in flight; it keeps RequestNetTime from sending a
    /// second one.
    /// </summary>
    private HTTPRequest request;
    /// <summary>
    /// Created on first use and then reused, only shown again and refreshed.
    /// </summary>
    private GoldenBuyBoard buyBoard;

    void Awake()
    {
        m_trans = transform;

        m_goldButton = m_trans.Find("Root/GoldButton").GetComponent<Button>();
        m_goldText = m_trans.Find("Root/GoldButton/Text").GetComponent<Text>();
        m_crackButton = m_trans.Find("Root/CrackButton").GetComponent<Button>();
        m_crackText = m_trans.Find("Root/CrackButton/Text").GetComponent<Text>();
        m_zombieButton = m_trans.Find("Root/ZombieButton").GetComponent<Button>();
        m_zombieText = m_trans.Find("Root/ZombieButton/Text").GetComponent<Text>();
        m_blastButton = m_trans.Find("Root/BlastButton").GetComponent<Button>();
        m_blastText = m_trans.Find("Root/BlastButton/Text").GetComponent<Text>();
        m_crackLock = m_trans.Find("Root/CrackButton/Lock").gameObject;
        m_zombieLock = m_trans.Find("Root/ZombieButton/Lock").gameObject;
        m_blastLock = m_trans.Find("Root/BlastButton/Lock").gameObject;

        m_goldButton.onClick.AddListener(EnterGoldenFactory);
        m_crackButton.onClick.AddListener(EnterCrackShoot);
        m_zombieButton.onClick.AddListener(EnterGoldenZombie);
        m_blastButton.onClick.AddListener(EnterGoldenBlast);
    }

    void OnEnable()
    {
        Refresh();
        // The back event is targeted at this transform, so only back events sent to this menu run
        // OnBackMain.
        vp_TargetEvent.Register(m_trans, EventName.MAINMENUBACK, OnBackMain);
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, Refresh);        
    }

    void OnDisable()
    {
        vp_TargetEvent.Unregister(m_trans, EventName.MAINMENUBACK, OnBackMain);
        vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, Refresh);
        if(request != null)
        {
            // Clearing the callback means a reply that arrives after the menu is disabled does not
            // run GetNetTime.
            request.Callback = null;
            request = null;
        }
    }
    void OnBackMain()
    {
        MainFunc.back();
    }

    void Refresh()
    {
        // A mode is unlocked when the player's level is at least its lock_hero_level and its
        // lock_level id is unlocked in ModeGroup[1]; row 101 is E_Golden1, and so on up to 104.
        float lockLevel = golden_mode.Instance().getFloatById(101.ToString(), "lock_hero_level");
        int worldId = golden_mode.Instance().getIntById(101.ToString(), "lock_level");
        if (PlayerDataManager.GetInstance().GetPlayerLevel() >= lockLevel && SaveManager.Instance.ModeGroup[1].GetlevelIsUnlock(worldId))
        {
            m_goldButton.interactable = true;
            m_goldText.text = "剩余挑战次数：" + SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden1).ToString();
            m_goldText.gameObject.SetActive(true);
        }
        else
        {
            // The gold button has no lock icon, so a locked E_Golden1 only loses interactivity and
            // its count text.
            m_goldButton.interactable = false;
            m_goldText.gameObject.SetActive(false);
        }

        lockLevel = golden_mode.Instance().getFloatById(102.ToString(), "lock_hero_level");
        worldId = golden_mode.Instance().getIntById(102.ToString(), "lock_level");
        if (PlayerDataManager.GetInstance().GetPlayerLevel() >= lockLevel && SaveManager.Instance.ModeGroup[1].GetlevelIsUnlock(worldId))
        {
            m_crackButton.interactable = true;
            m_crackLock.SetActive(false);
            m_crackText.text = "剩余挑战次数：" + SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden2).ToString();
            m_crackText.gameObject.SetActive(true);
        }
        else
        {
            m_crackButton.interactable = false;
            m_crackLock.SetActive(true);
            m_crackText.gameObject.SetActive(false);
        }

        lockLevel = golden_mode.Instance().getFloatById(103.ToString(), "lock_hero_level");
        worldId = golden_mode.Instance().getIntById(103.ToString(), "lock_level");
        if (PlayerDataManager.GetInstance().GetPlayerLevel() >= lockLevel && SaveManager.Instance.ModeGroup[1].GetlevelIsUnlock(worldId))
        {
            m_zombieButton.interactable = true;
            m_zombieLock.SetActive(false);
            m_zombieText.text = "剩余挑战次数：" + SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden3).ToString();
            m_zombieText.gameObject.SetActive(true);
        }
        else
        {
            m_zombieButton.interactable = false;
            m_zombieLock.SetActive(true);
            m_zombieText.gameObject.SetActive(false);
        }

        lockLevel = golden_mode.Instance().getFloatById(104.ToString(), "lock_hero_level");
        worldId = golden_mode.Instance().getIntById(104.ToString(), "lock_level");
        if (PlayerDataManager.GetInstance().GetPlayerLevel() >= lockLevel && SaveManager.Instance.ModeGroup[1].GetlevelIsUnlock(worldId))
        {
            m_blastButton.interactable = true;
            m_blastLock.SetActive(false);
            m_blastText.text = "剩余挑战次数：" + SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden4).ToString();
            m_blastText.gameObject.SetActive(true);
        }
        else
        {
            m_blastButton.interactable = false;
            m_blastLock.SetActive(true);
            m_blastText.gameObject.SetActive(false);
        }

        // These date checks run after the unlock blocks, so when a mode's saved entry date is not
        // today its text reads 1 whatever count is stored, even when that text is hidden.
        if (System.DateTime.Now.Date != SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden1).Date)
        {
            m_goldText.text = "剩余挑战次数：1";
        }
        if (System.DateTime.Now.Date != SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden2).Date)
        {
            m_crackText.text = "剩余挑战次数：1";
        }
        if (System.DateTime.Now.Date != SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden3).Date)
        {
            m_zombieText.text = "剩余挑战次数：1";
        }
        if (System.DateTime.Now.Date != SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden4).Date)
        {
            m_blastText.text = "剩余挑战次数：1";
        }
    }

    //语句的顺序不能变
    public bool CheckGoldenTimes(EN_MODETYPE type)
    {
        curType = type;
        // A count of 0 or less returns true, which sends EnterGolden to the server time check
        // instead of straight to battle.
        if (SaveManager.Instance.LoadGoldenTimes(type) <= 0)
        {
            return true;
        }
        System.DateTime time = SaveManager.Instance.LoadGoldenTimesEnterTime(curType);
        // With attempts left, an entry date from an earlier day is replaced by now, so that day's
        // check runs against the current date.
        if (time.Date < System.DateTime.Now.Date)
        {
            SaveManager.Instance.SaveGoldenTimesEnterTime(curType, System.DateTime.Now.ToString());
        }
        return false;
    }

    private void RequestNetTime()
    {
        if(request == null)
        {
            request = HttpUtility.Instance.GetTimeHttp();
            request.MethodType = HTTPMethods.Post;
            // Both the connect and the total timeout are 3 seconds, so a failed request reaches
            // the null-response branch quickly.
            request.ConnectTimeout = System.TimeSpan.FromSeconds(3);
            request.Timeout = System.TimeSpan.FromSeconds(3);
            request.Callback = GetNetTime;
            request.Send();
        }        
    }

    void GetNetTime(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (response != null)
        {
            System.DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            System.DateTime localTime = System.DateTime.Now;

            // A local date that differs from the server date stores the server time and only shows
            // a warning, so the player cannot enter until the clocks agree.
            if (localTime.Date != netTime.Date)
            {
                SaveManager.Instance.SaveGoldenTimesEnterTime(curType, netTime.ToString());
                PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "本地时间和服务器时间不同步\n\n请修改本地时间后重新登录游戏再试", false);
            }
            else if (SaveManager.Instance.LoadGoldenTimesEnterTime(curType).Date < netTime.Date)
            {
                SaveManager.Instance.SaveGoldenTimesEnterTime(curType, netTime.ToString());
                SaveManager.Instance.ResetGoldenTimes();
                Refresh();
                GotoBattle(curType);
            }
            else if (localTime.Date == netTime.Date)
            {
                // Reached when the dates match and the entry date is already today: no free
                // attempt is left, so the purchase board opens.
                Refresh();
                ShowGoldenBuyBoard();
            }

            // Cleared in both branches so the next click can send a fresh request.
            request = null;
        }
        else
        {
            request = null;
            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NetError, true);
        }
    }


    private void ShowGoldenBuyBoard()
    {
        if(buyBoard == null)
        {
            Object prefab = Resources.Load("common/GoldenBuyBoard");
            // Resources.Load path "common/GoldenBuyBoard" must contain a GoldenBuyBoard component
            // on its root, or buyBoard stays null.
            GameObject go = Instantiate(prefab) as GameObject;
            buyBoard = go.GetComponent<GoldenBuyBoard>();
        }
        buyBoard.gameObject.SetActive(true);
        buyBoard.Refresh(curType);
    }

    void EnterGoldenFactory()
    {
        EnterGolden(EN_MODETYPE.E_Golden1);
    }
    void EnterCrackShoot()
    {
        EnterGolden(EN_MODETYPE.E_Golden2);
    }
    void EnterGoldenZombie()
    {
        EnterGolden(EN_MODETYPE.E_Golden3);
    }
    void EnterGoldenBlast()
    {
        EnterGolden(EN_MODETYPE.E_Golden4);
    }

    void EnterGolden(EN_MODETYPE type)
    { 
        if (CheckGoldenTimes(type))
        {
            RequestNetTime();
        }
        else
        {
            GotoBattle(type);
        }
    }

    public void GotoBattle(EN_MODETYPE type)
    {
        // A mode whose LockState is -1 ignores the request: no sound, no mode change and no scene
        // load.
        if(SaveManager.Instance.ModeGroup[(int)type].LockState != -1)
        {
            AudioMusicManager.PlayEffectByID("UI_button");
            GlobalLevelData.Instance.SetModeType(type);
            // The mode and a scroll level count of 0 are stored in GlobalLevelData before the
            // "loading" scene replaces this one.
            GlobalLevelData.Instance.SetScrollLevelCount(0);
            Application.LoadLevel("loading");
        }
    }

    void OnApplicationFocus(bool isFocus)
    {
        // Refreshing when focus returns updates counts and the date-based text after time has
        // passed outside the app.
        if (isFocus)
        {
            Refresh();
        }
    }
}
