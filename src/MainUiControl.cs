/*
 * Controls the game's main menu screen: it finds its child widgets by path, loads saved data,
 * shows or hides red points, gift buttons and activity buttons, and routes clicks to popups, shops
 * and other canvases. Awake caches references, registers global events and starts network queries
 * for server time and activity states; those queries write GlobalData flags that OnEnable and
 * UIReset read to decide which activity buttons appear. OnEnable adds button listeners and event
 * handlers that OnDisable removes again, while OnDestroy unregisters the handlers Awake
 * registered. Start handles return routing after a battle, first-login popups, the notice board
 * and per-version resets. Update drives the online-reward countdown text once per second.
 */
using BestHTTP;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Network;
using ProtoBuf;
using pvp;
using System;
using UnityEngine;
using UnityEngine.UI;
using vp_events;

public class MainUiControl : MonoBehaviour
{
    /// <summary>
    /// Holds the server-time request built in getTime; each call replaces it.
    /// </summary>
    HTTPRequest request;
    GameObject m_panelInfo;
    GameObject m_PanelBtm;
    AnimationPosition m_animPos;
    GameObject DetailButtonObject;//详情按钮
    Button m_UIPlayerButton;
    public static bool m_isFirst = true;
    /// <summary>
    /// Ownership flags indexed by GameDefine.EN_PresentType values. RefreshPresentButtons rebuilds
    /// the array and ShowPresent reads it, so ShowPresent needs RefreshPresentButtons to have run
    /// first (OnEnable does this before Start).
    /// </summary>
    bool[] haveArr;
    [SerializeField]
    private Sprite[] m_sprite;
    GameObject m_settingObject;
    GameObject m_helpObject;
    GameObject m_aboutObject;
    Text m_aboutText;
    Text m_versionText;

    GameObject m_updateInfoObject;
    Text m_updateInfoText;
    GameObject m_vipObject;
    GameObject m_vipEffect;
    GameObject m_moreGameObject;
    /// <summary>
    /// Task red point; RefreshRedPoint sets it from mission completion.
    /// </summary>
    GameObject m_redPoint;
    GameObject m_vipGoldEffect; // 黄金vip效果
    GameObject m_vipRedPoint;
    GameObject m_presentAttendPoint;//点击按钮处显示的红点
    public void MoreGame()
    {
        SdkManager.GetInstance().MoreGame();
    }
    Button m_btnBack;
    Button m_signInButton;
    Image m_signInTipImg;
    /// <summary>
    /// Activity-center tip. It is switched on when a first login happens or an open activity has a
    /// completable task, and switched off only when OpenActCenter is clicked.
    /// </summary>
    GameObject m_actTipGo;

    public void GoSetting()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(true);
    }
    public void BackTitle()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(false);
    }
    /// <summary>
    /// Returns from help, about or update info to settings by hiding all three subpanels at once,
    /// so it works whichever one was open.
    /// </summary>
    public void BackSetting()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(true);
        m_helpObject.SetActive(false);
        m_aboutObject.SetActive(false);
        m_updateInfoObject.SetActive(false);
    }
    public void BackUpdateInfo()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_updateInfoObject.SetActive(false);
    }
    /// <summary>
    /// When FunctionSwitch.m_isDebug is set, opening help also wipes all saved data through
    /// SaveManager before the help panel shows.
    /// </summary>
    public void GoHelp()
    {
        if (FunctionSwitch.m_isDebug)
        {
            SaveManager.Instance.ClearAllData();
        }
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(false);
        m_helpObject.SetActive(true);
    }
    public void GoAbout()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(false);
        m_aboutObject.SetActive(true);
    }
    /// <summary>
    /// Loads and instantiates a new CdKeyBoard prefab on every call; the result is not kept by this
    /// class.
    /// </summary>
    public void GoCdKey()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        m_settingObject.SetActive(false);
        Instantiate(Resources.Load("common/CdKeyBoard"));
    }
    Text versionText;// 版本以及IP显示
    Button newYearButton;// 春节大礼包
    Button gunGodButton;// 枪王礼包
    Button turnTableButton; //转盘
    Button cheapButton;//超值礼包
    Button m_collectionActButton;//糖果计划
    Button signInCenterButton;
    Button m_droneButton;
    Button m_qqButton;//QQ关注按钮
    Button m_btnValentine;//情人节
    Button m_turnActButton;//转盘抽奖活动按钮
    GameObject m_baseUpgradeIcon;
    public void setSignInTipState()
    {
    }
    Text m_serverText;
    Text m_uidText;
    Image m_honorShop;
    public void updateSignInImage()
    {
    }
    GameObject[] m_handObj;
    GameObject m_backHand;
    Button m_characterSwitchButton;
    GameObject m_characterBuyPanel;
    GameObject m_ef_male;
    GameObject m_ef_female;
    Image m_characterIcon;
    Text m_characterName;
    Text m_characterIntro;
    Text m_characterAttribute;
    Button m_newPlayerGiftButton;
    GameObject m_newPlayerGiftGo;
    Button m_CheapGiftButton;

    /// <summary>
    /// Handler for UPDATE_BACK_HAND, registered in Awake and unregistered in OnDestroy.
    /// </summary>
    public void setBackHand(bool isShow)
    {
        m_backHand.SetActive(isShow);
    }
    GameObject m_onlineGo;
    Button m_onlineButton;
    GameObject m_onlineTipGo;
    Text m_onlineTimeText;
    GameObject m_timeGo;
    /// <summary>
    /// Seconds left until the next locked online reward, as computed in UpdateTime.
    /// </summary>
    private float m_timeValue;
    /// <summary>
    /// Static, so the one-second accumulator is shared by every instance and keeps its value when
    /// the menu is rebuilt.
    /// </summary>
    public static float m_beginTime = 0f;
    /// <summary>
    /// Countdown refresh period for UpdateTime, just under one second.
    /// </summary>
    private float m_intervalTime = 0.99f;
    /// <summary>
    /// Order inside Awake matters: the character widgets must be found before SwitchRole, m_handObj
    /// before refreshShowHand, and m_equipRed and m_weaponRed before CheckEquip and CheckWeapon run
    /// in OnEnable and Start.
    /// </summary>
    void Awake()
    {
        WealthChange.UpdateData();
        MoneyActivitySave.LoadActivityRmb();
        MoneyActivitySave.LoadAll();
        GlobalLevelData.Instance.m_curScene = "MenuScene";
        // Marks this object as both main and current menu; OnBackFromMain acts only while these
        // two are equal.
        MainFunc.m_mainMenu = MainFunc.m_currentMenu = gameObject;
        m_equipRed = transform.Find("PanelBtm/Imagefuc1/RedState").gameObject;
        m_equipRed.SetActive(false);
        m_backHand = GameObject.Find("TopCanvas/PanelTop/BackBtn/backHand").gameObject;
        m_backHand.SetActive(false);
        signInCenterButton = transform.Find("PanelPresent/PresentAttendance").GetComponent<Button>();

        // 加载并显示当前签到信息
        SaveManager.Instance.loadSignInDate();
        // Registering and then sending at once makes the handler run one time now, as well as on
        // later sends.
        vp_GlobalEvent.Register(EventName.UPDATE_SIGNIN_IMG, updateSignInImage);
        vp_GlobalEvent.Send(EventName.UPDATE_SIGNIN_IMG);
        // Asynchronous; the sign-in state is only updated when GetNetTime receives a response.
        getTime();
        GetActivityStates();
        vp_GlobalEvent<bool>.Register(EventName.UPDATE_BACK_HAND, setBackHand);
        vp_GlobalEvent.Register(EventName.CHANGE_SIGN_TIPS, setSignInTipState);
        //检查货币变化状态 更新活动显示
        vp_GlobalEvent.Send(EventName.CHANGE_MONEY_ACTIVITY_TIPS);

        m_animPos = GetComponent<AnimationPosition>();
        // GameObject.Find searches the whole scene, so the back button can live outside this
        // object's hierarchy.
        m_btnBack = GameObject.Find("BackBtnImage").GetComponent<Button>();
        // Starts the back button in its plain main-menu look (sprite 5).
        m_btnBack.image.sprite = m_sprite[5];
        m_btnBack.image.SetNativeSize();
        m_moreGameObject = GameObject.Find("moreGame").gameObject;

        m_vipObject = GameObject.Find("PanelPresent/PresentVip").gameObject;


        m_vipEffect = GameObject.Find("PanelPresent/PresentVip/uief_libaotubiao-liuguang").gameObject;
        m_vipRedPoint = transform.Find("PanelPresent/PresentVip/TipImg").gameObject;
        m_presentAttendPoint = transform.Find("PanelPresent/PresentAttendance/TipImg").gameObject;
        m_vipGoldEffect = GameObject.Find("PanelPresent/PresentVip/ef_vip_tex").gameObject;
        m_vipGoldEffect.SetActive(false);
        m_redPoint = GameObject.Find("missionNewMess").gameObject;

        m_CheapGiftButton = transform.Find("PanelPresent/CheapGift").GetComponent<Button>();
        m_actTipGo = transform.Find("PanelPresent/PresentCenter/TipImg").gameObject;
        versionText = transform.Find("VersionText").GetComponent<Text>();
        newYearButton = transform.Find("SBGift/NewYearGift").GetComponent<Button>();
        gunGodButton = transform.Find("SBGift/GunGodGift").GetComponent<Button>();
        cheapButton = transform.Find("PanelPresent/CheapButton").GetComponent<Button>();
        turnTableButton = transform.Find("TurnTableButton").GetComponent<Button>();
        m_collectionActButton = transform.Find("CollectionActivityButton").GetComponent<Button>();
        m_droneButton = transform.Find("DroneButton").GetComponent<Button>();


        m_qqButton = transform.Find("QQButton").GetComponent<Button>();

        m_turnActButton = transform.Find("SBGift/TurnActButton").GetComponent<Button>();

        m_actTipGo.SetActive(false);
        m_newPlayerGiftButton = transform.Find("PanelPresent/NewPlayerGift").GetComponent<Button>();
        m_newPlayerGiftGo = transform.Find("NewPlayerGiftPanel").gameObject;
        m_newPlayerGiftGo.SetActive(false);
        m_onlineGo = transform.Find("OnlinePanel").gameObject;
        m_onlineGo.SetActive(false);
        m_onlineTipGo = transform.Find("OnlineButton/TipImg").gameObject;
        m_timeGo = transform.Find("OnlineButton/TimeBg").gameObject;
        m_onlineTimeText = transform.Find("OnlineButton/TimeBg/TimeText").GetComponent<Text>();

        m_btnValentine = transform.Find("SBGift/ValentineButton").GetComponent<Button>();

        m_moreGameObject.SetActive(false);
        m_aboutObject = transform.Find("AboutPanel").gameObject;
        m_aboutText = transform.Find("AboutPanel/bg/aboutInfo").GetComponent<Text>();
        // Swaps placeholder tokens in the about text for version, channel name and UID; once
        // replaced, the tokens are gone, so later calls change nothing.
        m_aboutText.text = m_aboutText.text.Replace("gameversion", FunctionSwitch.VERSION);
        m_aboutText.text = m_aboutText.text.Replace("channelID", FunctionSwitch.CHANNEL_NAME);
        m_aboutText.text = m_aboutText.text.Replace("UID", FunctionSwitch.UID);

        m_settingObject = transform.Find("SettingPanel").gameObject;
        m_helpObject = transform.Find("HelpPanel").gameObject;
        m_helpObject.SetActive(false);

        m_settingObject.SetActive(false);
        m_aboutObject.SetActive(false);
        //panelInfo
        m_panelInfo = transform.Find("PanelInfo").gameObject;
        m_PanelBtm = transform.Find("PanelBtm").gameObject;
        m_panelInfo.SetActive(false);

        m_updateInfoObject = transform.Find("UpdateInfoPanel").gameObject;
        m_updateInfoText = transform.Find("UpdateInfoPanel/bg/scrollrect/updateInfo").GetComponent<Text>();
        m_updateInfoObject.SetActive(false);

        m_serverText = transform.Find("ServerText").GetComponent<Text>();
        m_uidText = transform.Find("UIDText").GetComponent<Text>();

        m_baseUpgradeIcon = transform.Find("PanelBtm/Imagefuc5/BaseUpgrade").gameObject;
        m_honorShop = transform.Find("PanelBtm/Imagefuc7").GetComponent<Image>();
        m_honorShop.sprite = IconManager.Instance.GetSpriteByImgName("HonorShop_light");

        //匹配按钮
        m_UIPlayerButton = transform.Find("PanelInfo/UIPlayerController").GetComponent<Button>();
        // The player controller stays non-interactive until the detail or character panel opens,
        // and UIReset disables it again.
        m_UIPlayerButton.interactable = false;
        DetailButtonObject = gameObject.transform.Find("PlayerDetailButton").gameObject;
        DetailButtonObject.SetActive(true);

        m_characterSwitchButton = transform.Find("CharacterSwitchButton").GetComponent<Button>();
        m_characterBuyPanel = transform.Find("CharacterBuy").gameObject;
        m_characterBuyPanel.SetActive(false);
        m_ef_male = transform.Find("CharacterSwitchButton/ef_ui_lang").gameObject;
        m_ef_female = transform.Find("CharacterSwitchButton/ef_ui_long").gameObject;
        m_characterIcon = transform.Find("CharacterSwitchButton/Icon").GetComponent<Image>();
        m_characterName = transform.Find("CharacterBuy/CharacterInfoBoard/infoTitle").GetComponent<Text>();
        m_characterIntro = transform.Find("CharacterBuy/CharacterInfoBoard/InfoText").GetComponent<Text>();
        m_characterAttribute = transform.Find("CharacterBuy/CharacterInfoBoard/AttributeText").GetComponent<Text>();

        SwitchRole();
        vp_GlobalEvent<int>.Register(EventName.CHANGEBUTTONTOBACK, changeButtonBack);
        m_weaponRed = transform.Find("PanelBtm/Imagefuc2/weaponRedState").gameObject;
        versionText.text = FunctionSwitch.VERSION;

        // One-element array; setShowHand only ever toggles index 0.
        m_handObj = new GameObject[1];
        m_handObj[0] = transform.Find("SelectMode/Mode/SceneButton/modeHand").gameObject;
        vp_GlobalEvent<bool>.Register(EventName.SET_HAND, setShowHand);
        vp_GlobalEvent.Register(EventName.ATTENDMONTHDAY, AttendMonthHand);
        refreshShowHand();

        //切包后，开启活动
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            MoneyActivityChange.m_isOpenMoney = 1;
            MoneyActivitySave.SaveAll();
            BuyCallBackManager.m_isOpenMoneyActivity = true;
        }
    }
    public void refreshShowHand()
    {
        setShowHand(isShowHand());
    }

    /// <summary>
    /// A request to show the hand is dropped while isShowHand is false, but a request to hide it is
    /// always applied. For example, during a guide setShowHand(true) returns early and
    /// setShowHand(false) hides the hand.
    /// </summary>
    public void setShowHand(bool isShow)
    {
        if (!isShowHand())
        {
            if (isShow)
            {
                return;
            }
        }
        m_handObj[0].SetActive(isShow);
    }

    /// <summary>
    /// The hint hand is allowed only when no guide is running, the guide switch is on, and the best
    /// level reached does not exceed guide_finger from row 0 of the initial config. If that value
    /// were 5, max level 5 would show the hand and 6 would hide it.
    /// </summary>
    public static bool isShowHand()
    {
        if (GuideSystem.Instance().isGuideIng())
            return false;
        if (!FunctionSwitch.m_isGuide)
            return false;
        int maxLevel = SaveManager.Instance.GetMaxLevel();
        if (maxLevel > initial_info.Instance().getFloat(0, "guide_finger"))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// CHANGEBUTTONTOBACK handler. 0 switches the back button to its sub-panel sprite. 1 restores
    /// the main sprite, resets the position animation and rebuilds the menu through UIReset. Any
    /// other value is ignored.
    /// </summary>
    private void changeButtonBack(int para1)
    {
        switch (para1)
        {
            case 0:
                m_btnBack.image.sprite = m_sprite[4];
                m_btnBack.image.SetNativeSize();
                break;
            case 1:
                m_btnBack.image.sprite = m_sprite[5];
                m_btnBack.image.SetNativeSize();
                m_animPos.Reset();
                UIReset();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Posts the server-time request with a 3-second connect timeout and a 1-second overall
    /// timeout, and delivers the result to GetNetTime.
    /// </summary>
    public void getTime()
    {
        //获取服务器时间
        request = HttpUtility.Instance.GetTimeHttp();
        request.MethodType = HTTPMethods.Post;
        request.ConnectTimeout = TimeSpan.FromSeconds(3);
        request.Timeout = TimeSpan.FromSeconds(1);
        //发给指定callback函数
        request.Callback = GetNetTime;
        request.Send();
    }
    public void GetNetTime(HTTPRequest originalRequest, HTTPResponse response)
    {
        // A null response means the request failed or timed out; the sign-in state is then left
        // unchanged.
        if (response != null)
        {
            SignInManager.setSignState(response);
        }
    }

    /// <summary>
    /// Unity calls Start after the first OnEnable, so haveArr already exists when ShowPresent is
    /// reached below.
    /// </summary>
    void Start()
    {
        // An existing VIP purchase record is copied into VipManage, and the VIP red point is
        // hidden.
        if (BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_VIPPre))
        {
            VipManage.GetInstance().SetIsBuyVip(true);
            m_vipRedPoint.gameObject.SetActive(false);
        }

        // 检查是否已经签到
        if (SaveManager.Instance.IsAttToday())
        {
            m_presentAttendPoint.gameObject.SetActive(false);
        }
        else
        {
            m_presentAttendPoint.gameObject.SetActive(true);
        }
        ChangeVipImage();
        if (GlobalData.m_exitToEquip == true)
        {
            MainFunc.gotoEquip();
        }

        if (GlobalData.m_exitToWeapon)
        {
            // Opens the weapon screen on the first entry of the player's weapon data.
            int weaponId = PlayerDataManager.GetInstance().P_weaponData[0].m_weaponID;
            MainFunc.gotoWeapon(weaponId);
            GlobalData.m_exitToWeapon = false;
        }
        if (GlobalData.m_exitToShop == true)
        {
            MainFunc.gotoShop(GameDefine.EN_GoodType.GoodWeapen);
            // The shop-return promo opens only when the two yellow weapons are not both owned.
            // ShowPresent(2) means the third still-unowned present, not present type 2.
            if (!(BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_YellowAK47)
                   && BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_YellowM82A1)))
            {
                ShowPresent(2);
            }
            GlobalData.m_exitToShop = false;
        }
        // 检查红点
        CheckEquip();
        // Runs once per session, because m_firstLogin is cleared right after. The sign-in center
        // opens only once level 16 of normal battle is unlocked.
        if (GlobalData.m_firstLogin)
        {
            if (SaveManager.Instance.ModeGroup[(int)GlobalData.GameMode.NormalBattle].GetlevelIsUnlock(16))
            {
                OpenNewSignInCenter();
            }
            GlobalData.m_firstLogin = false;
            m_actTipGo.SetActive(true);
            if (!GlobalData.m_isNewPlayer)
            {
                PushManager.Instance.PushPoint("enterPush", SaveManager.Instance.ModeGroup[(int)GlobalData.GameMode.NormalBattle].GetUnlockLevel().ToString());
                //任务弹框
                if (SaveManager.Instance.ModeGroup[(int)GlobalData.GameMode.NormalBattle].GetlevelIsUnlock(16))
                {
                    // DayOfWeek maps Sunday to 0 and Monday to 1. So Monday offers the daily turn
                    // activity, and Friday (5), Saturday (6) and Sunday (0) offer the
                    // double-probability activity, each only if its task check passes.
                    int day = Convert.ToInt32(DateTime.Now.DayOfWeek);
                    if (day == 1)
                    {
                        if (UDActMgr.CheckActTask((int)UDActMgr.ACT_MODE.ACT_DAY_TURN, UDActMgr.GetActByMode((int)UDActMgr.ACT_MODE.ACT_DAY_TURN)))
                        {
                            OpenActCenter();
                            vp_GlobalEvent<int>.Send(EventName.CHOOSEACTITEM, (int)UDActMgr.ACT_MODE.ACT_DAY_TURN);
                        }
                    }
                    else if (day == 0 || day == 5 || day == 6)
                    {
                        if (UDActMgr.CheckActTask((int)UDActMgr.ACT_MODE.ACT_DOUBLE_PROB, UDActMgr.GetActByMode((int)UDActMgr.ACT_MODE.ACT_DOUBLE_PROB)))
                        {
                            OpenActCenter();
                            vp_GlobalEvent<int>.Send(EventName.CHOOSEACTITEM, (int)UDActMgr.ACT_MODE.ACT_DOUBLE_PROB);
                        }
                    }
                }


            }
        }

        // PopUpdateBoard sets m_inGame, so the notice board pops up at most once until that flag
        // is cleared elsewhere.
        if (!GlobalData.m_isNewPlayer && !GlobalData.m_inGame && NoticeBoardData.Instance.NoticeList.Count > 0)
        {
            PopUpdateBoard();
        }
        // Turn data must be cleared before m_lastversion is updated, because TryClearTurnData
        // reads the old version to find which reset rows are new.
        if (GlobalData.m_lastversion != FunctionSwitch.VERSION && !GlobalData.m_isNewPlayer)
        {
            TryClearTurnData();
            GlobalData.m_lastversion = FunctionSwitch.VERSION;
        }
        CheckBaseUpgrade();
    }
    /// <summary>
    /// Clears m_firstLogin and shows nothing when the guide blocks activities; otherwise it shows
    /// the existing activity menu, so MainFunc.m_activityMenu must already be set.
    /// </summary>
    void ShowNotice()
    {
        if (!GuideManager.Instance().isShowActivity())
        {
            GlobalData.m_firstLogin = false;
            return;
        }
        MainFunc.m_activityMenu.gameObject.SetActive(true);
    }
    /// <summary>
    /// Back action aimed at this menu; it is ignored while another menu is current. Priority order:
    /// close the player detail panel, else close the character purchase panel (also leaving the
    /// equip model view), else open settings.
    /// </summary>
    void OnBackFromMain()
    {
        if (MainFunc.m_currentMenu != MainFunc.m_mainMenu)
            return;
        if (m_panelInfo.activeSelf == true)
        {
            UIReset();
            m_animPos.ResetWeaponAnim();
            m_animPos.RestButtomAnim();
        }
        else if (m_characterBuyPanel.activeSelf)
        {
            vp_GlobalEvent.Send(EventName.EXITEQUIPMODEL);
            UIReset();
            m_animPos.ResetWeaponAnim();
            m_animPos.RestButtomAnim();
        }
        else
        {
            GoSetting();
        }

    }
    /// <summary>
    /// 展示UI
    /// </summary>
    void UIReset()
    {
        if (!SaveManager.Instance.HaveRole(2))
        {
            vp_GlobalEvent<GameDefine.CHARACTER>.Send(EventName.CHANG_CHARACTER, GameDefine.CHARACTER.C_Male);
        }
        else
        {
            SwitchRole();
        }

        vp_GlobalEvent<int>.Send("ChangeUIPlayerStateByID", 0);
        m_panelInfo.SetActive(false);
        m_characterBuyPanel.SetActive(false);
        m_UIPlayerButton.interactable = false;
        DetailButtonObject.SetActive(true);
        m_characterSwitchButton.gameObject.SetActive(true);
        turnTableButton.gameObject.SetActive(true);
        // These two buttons are only re-shown when their activity flag is set; a closed activity
        // leaves the button as it was.
        if(GlobalData.m_collectionActivityIsOpen)
        m_collectionActButton.gameObject.SetActive(true);
        if (GlobalData.m_qqActivityIsOpen)
            m_qqButton.gameObject.SetActive(true);
        (m_droneButton.transform as RectTransform).anchoredPosition = new Vector2(-258, -166);
        m_droneButton.gameObject.SetActive(true);
        m_PanelBtm.SetActive(true);
        m_btnBack.image.sprite = m_sprite[5];
        m_btnBack.image.SetNativeSize();
    }

    /// <summary>
    /// ATTENDMONTHDAY handler; the attendance red point shows exactly when today's sign-in has not
    /// been done.
    /// </summary>
    void AttendMonthHand()
    {
        //检查是否已经签到
        if (SaveManager.Instance.IsAttToday())
        {
            m_presentAttendPoint.gameObject.SetActive(false);
        }
        else
        {
            m_presentAttendPoint.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs after Awake, before the first Start, and again on every reactivation of the menu. Every
    /// listener added here is removed in OnDisable, so repeated enables do not stack duplicate
    /// handlers.
    /// </summary>
    void OnEnable()
    {
        // The Valentine button stays hidden until the asynchronous server-time check in
        // OnGetValentineTime turns it on.
        m_btnValentine.gameObject.SetActive(false);
        LoadValentineConfig();
        AttendMonthHand();
        refreshShowHand();
        OnlineInit();
        m_panelInfo.SetActive(false);
        vp_GlobalEvent<int>.Send("ChangeUIPlayerStateByID", 0);

        vp_TargetEvent.Register(transform, EventName.MAINMENUBACKFROMMAIN, OnBackFromMain);
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, RefreshPresentButtons);
        if (MainFunc.m_effectMainButton)
            MainFunc.m_effectMainButton.SetActive(false);
        // Runs the refresh once now and, through the PLAYERDATACHANGE registration just above,
        // again on each player data change.
        RefreshPresentButtons();// 刷新预设按钮




        m_CheapGiftButton.onClick.AddListener(ShowCheapGift);
        newYearButton.onClick.AddListener(ShowFQGift);
        gunGodButton.onClick.AddListener(ShowLQGift);
        cheapButton.onClick.AddListener(GotoShopCheap);
        turnTableButton.onClick.AddListener(ShowTurnCanvas);
        m_droneButton.onClick.AddListener(ShowDroneCanvas);
        if (GlobalData.m_collectionActivityIsOpen)
        {
            m_collectionActButton.gameObject.SetActive(true);
            // The collection button icon comes from the main_icon column of the
            // active_collect_local row for the saved collect drop ID.
            m_collectionActButton.transform.GetComponent<Image>().sprite = IconManager.Instance.GetSpriteByImgName(active_collect_local.Instance().getById(SaveManager.Instance.GetCollectDropID().ToString(), "main_icon"));
            m_collectionActButton.transform.GetComponent<Image>().SetNativeSize();
            m_collectionActButton.onClick.AddListener(ShowCollectionActivity);
        }
        else
            m_collectionActButton.gameObject.SetActive(false);

        m_turnActButton.gameObject.SetActive(GlobalData.m_turnActivityIsOpen);
        m_turnActButton.onClick.AddListener(ShowTurnActCanvas);

        // The QQ button shows only while the QQ activity is open and the player has not exchanged
        // it yet.
        m_qqButton.gameObject.SetActive(GlobalData.m_qqActivityIsOpen && !SaveManager.Instance.IsQQExchanged());
        m_qqButton.onClick.AddListener(ShowQQ);

        signInCenterButton.onClick.AddListener(OpenNewSignInCenter);
        m_newPlayerGiftButton.onClick.AddListener(() => { m_newPlayerGiftGo.SetActive(true); });
        m_characterSwitchButton.onClick.AddListener(ChangeCharacter);

        m_btnValentine.onClick.AddListener(OpenValentineActive);

        CheckWeapon();

        // Activities are opened and their task states initialised and refreshed before
        // m_openActList is scanned, so the scan sees current task data.
        UDActMgr.Instance.OpenAct();
        UDActMgr.Instance.InitTaskState();
        UDActMgr.Instance.RefreshTaskState();

        // The tip is only ever switched on here. If the open list is empty or null, a first-login
        // session still turns it on.
        if (UDActMgr.Instance.m_openActList != null && UDActMgr.Instance.m_openActList.Count > 0)
        {
            for (int i = 0; i < UDActMgr.Instance.m_openActList.Count; i++)
            {
                if (UDActMgr.CheckActTask(UDActMgr.Instance.m_openActList[i].m_mode, UDActMgr.Instance.m_openActList[i]))
                {
                    m_actTipGo.SetActive(true);
                }
            }
        }
        else if (GlobalData.m_firstLogin)
        {
            m_actTipGo.SetActive(true);
        }

        // Server address and UID labels appear only in the editor or a debug build, and the UID
        // label only when the saved UID is nonzero.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Debug.isDebugBuild == true)
        {
            m_serverText.gameObject.SetActive(true);
            m_serverText.text = "IP: " + ServerAdress.AllAddress;
            if (SaveManager.Instance.GetUID() != 0)
            {
                m_uidText.gameObject.SetActive(true);
                m_uidText.text = "UID: " + SaveManager.Instance.GetUID().ToString();
            }
        }
        else
        {
            m_serverText.gameObject.SetActive(false);
            m_uidText.gameObject.SetActive(false);
        }
        // Rebuilt on every enable, so a drone changed elsewhere shows up on return.
        LoadDroneModel();
        vp_GlobalEvent<int>.Register(EventName.SHOW_UPDATE, ShowUpdateBoard);
        vp_GlobalEvent.Register(EventName.CHECK_VERSION_UPDATE, CheckVersionUpdate);
        vp_TargetEvent.Register(transform, EventName.CLOSE_QQ, CloseQQButton);
    }

    /// <summary>
    /// Mirrors OnEnable: it unregisters the events OnEnable registered and clears runtime click
    /// listeners. RemoveAllListeners does not remove listeners set up in the Inspector.
    /// </summary>
    void OnDisable()
    {
        vp_GlobalEvent<int>.Unregister(EventName.SHOW_UPDATE, ShowUpdateBoard);
        vp_GlobalEvent.Unregister(EventName.CHECK_VERSION_UPDATE, CheckVersionUpdate);
        vp_TargetEvent.Unregister(transform, EventName.CLOSE_QQ, CloseQQButton);
        vp_TargetEvent.Unregister(transform, EventName.MAINMENUBACKFROMMAIN, OnBackFromMain);
        vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, RefreshPresentButtons);

        m_CheapGiftButton.onClick.RemoveAllListeners();
        newYearButton.onClick.RemoveAllListeners();
        cheapButton.onClick.RemoveAllListeners();
        gunGodButton.onClick.RemoveAllListeners();
        turnTableButton.onClick.RemoveAllListeners();
        m_collectionActButton.onClick.RemoveAllListeners();
        signInCenterButton.onClick.RemoveAllListeners();
        m_characterSwitchButton.onClick.RemoveAllListeners();
        m_newPlayerGiftButton.onClick.RemoveAllListeners();
        m_droneButton.onClick.RemoveAllListeners();
        m_qqButton.onClick.RemoveAllListeners();
        m_btnValentine.onClick.RemoveAllListeners();
        m_turnActButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Unregisters the global handlers that Awake registered, which live as long as the object
    /// does, not just while it is enabled.
    /// </summary>
    void OnDestroy()
    {
        vp_GlobalEvent<bool>.Unregister(EventName.UPDATE_BACK_HAND, setBackHand);

        vp_GlobalEvent<int>.Unregister(EventName.CHANGEBUTTONTOBACK, changeButtonBack);
        vp_GlobalEvent.Unregister(EventName.CHANGE_SIGN_TIPS, setSignInTipState);
        vp_GlobalEvent.Unregister(EventName.UPDATE_SIGNIN_IMG, updateSignInImage);
        vp_GlobalEvent<bool>.Unregister(EventName.SET_HAND, setShowHand);
        vp_GlobalEvent.Unregister(EventName.ATTENDMONTHDAY, AttendMonthHand);
    }
    /// <summary>
    /// 显示角色详情
    /// </summary>
    void OnShowPlayerDetail()
    {
        m_panelInfo.SetActive(true);
        RectTransform pos = m_panelInfo.transform as RectTransform;
        pos.anchoredPosition3D = new Vector3(pos.sizeDelta.x, pos.anchoredPosition3D.y, pos.anchoredPosition3D.z);
        pos.DOAnchorPos3D(Vector3.zero, 0.33f);
        PlayerDetail detail = m_panelInfo.GetComponent<PlayerDetail>();
        if (detail != null)
        {
            detail.UpdateUI();
        }
        m_PanelBtm.SetActive(false);
        m_UIPlayerButton.interactable = true;
    }
    /// <summary>
    /// Starts the detail view: it refreshes equip and player state, hides the detail and role
    /// buttons, then plays the animations, with OnShowPlayerDetail as the completion step. The
    /// drone button shifts to x -420, and UIReset moves it back.
    /// </summary>
    public void ShowPlayerDetail()
    {
        vp_GlobalEvent.Send(EventName.WEAPONEQUIPCHANGE);
        vp_GlobalEvent.Send("ChangeUIPlayerState");
        PlayerDataManager.GetInstance().initPlayerData();
        DetailButtonObject.SetActive(false);
        m_characterSwitchButton.gameObject.SetActive(false);
        m_animPos.PlayWeaponAnim();
        m_animPos.PlayButtomAnim(OnShowPlayerDetail);
        m_btnBack.image.sprite = m_sprite[4];
        m_btnBack.image.SetNativeSize();
        (m_droneButton.transform as RectTransform).anchoredPosition = new Vector2(-420, -166);
    }
    /// <summary>
    /// 改变VIP图片的样式
    /// </summary>
    public void ChangeVipImage()
    {
        if (VipManage.GetInstance().GetIsBuyVip() == true)
        {
            m_vipObject.transform.Find("Image").GetComponent<Image>().sprite = m_sprite[3];
            m_vipObject.transform.Find("Image").GetComponent<Image>().SetNativeSize();
            m_vipEffect.SetActive(false);
            if (!m_vipGoldEffect.activeSelf)
                m_vipGoldEffect.SetActive(true);
            m_vipRedPoint.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 刷新预设按钮的显示与否
    /// </summary>
    public void RefreshPresentButtons()
    {
        ChangeVipImage();// 检查VIP
        RefreshRedPoint();//检查任务
        // A new four-slot array every time. Any slot not assigned below stays false, so
        // ShowPresent counts it as unowned.
        haveArr = new bool[4];// 初始化判断标志
        haveArr[(int)GameDefine.EN_PresentType.BiePreLimit] = BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_NewBiePre);
        // The JJPre slot counts as owned only when both the TJ and the JJ packs are owned.
        haveArr[(int)GameDefine.EN_PresentType.JJPre] = BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_TJPre) && BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_JJPre);
        haveArr[(int)GameDefine.EN_PresentType.BestPreLimit] = BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_BestPre);
        bool haveCheapGift = BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_CheapGift);
        m_CheapGiftButton.gameObject.SetActive(!haveCheapGift);
        newYearButton.gameObject.SetActive(!BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_FQGift));// 检查春季大礼包
        gunGodButton.gameObject.SetActive(!BuyManager.GetInstance().IsHavedByKindId(BuyManager.EN_KindType.e_LQGift));// 检查守护祈福
        // The cheap-pack shop button follows the SDK's isShowCheap flag, not purchase state.
        cheapButton.gameObject.SetActive(SdkManager.GetInstance().isShowCheap);
        // 检查红点   
        CheckEquip();
        CheckWeapon();
        CheckBaseUpgrade();

        //条件产生红点
        if (UDActMgr.Instance.m_openActList != null && UDActMgr.Instance.m_openActList.Count > 0)
        {
            for (int i = 0; i < UDActMgr.Instance.m_openActList.Count; i++)
            {
                if (UDActMgr.CheckActTask(UDActMgr.Instance.m_openActList[i].m_mode, UDActMgr.Instance.m_openActList[i]))
                {
                    m_actTipGo.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 检查任务
    /// </summary>
    void RefreshRedPoint()
    {
        // Queries with mission type e_null; a true result shows the task red point and a false one
        // hides it.
        if (MissionManager.Instance.IsAnyMissionCompleteNotGetByType(MissionDataManager.EN_MissionType.e_null))
        {
            m_redPoint.SetActive(true);
        }
        else
        {
            m_redPoint.SetActive(false);
        }
    }
    public void BuyVip()
    {
        // Setting POP_PLACE before the popup tags any purchase from it as made from the main-menu
        // gift area.
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_MAINGIFT;
        AudioMusicManager.PlayEffectByID("UI_button");
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_Vip, true);
    }

    /// <summary>
    /// Clears the activity tip, then builds the activity menu on first use through
    /// MainSceneControl, or reactivates the cached one.
    /// </summary>
    public void OpenActCenter()
    {
        DataReportManager.instance.RecordFightButton("主界面活动中心按钮");
        AudioMusicManager.PlayEffectByID("UI_button");
        if (m_actTipGo != null)
        {
            m_actTipGo.SetActive(false);
        }
        if (MainFunc.m_activityMenu == null)
        {
           MainFunc.m_activityMenu= MainSceneControl.Instance.InstantiateActivity();

        }
        else
        {
            MainFunc.m_activityMenu.SetActive(true);
        }
     }

    /// <summary>
    /// preId is a position among the still-unowned presents, not a present type. For example, with
    /// haveArr {true,false,false,false} and preId 1: i=1 finds curId 0 and bumps it to 1, then i=2
    /// matches and opens the popup for the type whose value is 2. If preId is at least the number
    /// of unowned slots, or the match is a slot with no case, no popup opens.
    /// </summary>
    public void ShowPresent(int preId)
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        int curId = 0;
        for (int i = 0; i < 4; i++)
        {
            if (!haveArr[i])
            {
                if (curId == preId)
                {
                    switch (i)
                    {
                        case (int)GameDefine.EN_PresentType.BiePreLimit:
                            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NewBie, true);
                            break;
                        case (int)GameDefine.EN_PresentType.JJPre:
                            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_OldMan, true);
                            break;
                        case (int)GameDefine.EN_PresentType.BestPreLimit:
                            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_BestGod, true);
                            break;
                    }
                    break;
                }
                else
                    curId++;
            }
        }
    }
    void ShowFQGift()
    {
        // Same report tagging as BuyVip, so the FQ gift popup's purchases count as from the
        // main-menu gift area.
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_MAINGIFT;
        AudioMusicManager.PlayEffectByID("UI_button");
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_FQGift, true);

    }
    void ShowLQGift()
    {
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_MAINGIFT;
        AudioMusicManager.PlayEffectByID("UI_button");
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_LQGift, true);
    }

    /// <summary>
    /// Records the button press, then opens the turn canvas through MainFunc.
    /// </summary>
    void ShowTurnCanvas()
    {
        DataReportManager.instance.RecordFightButton("主界面奖池按钮");
        MainFunc.GotoTurn();
    }
    public void ShowCheapGift()
    {
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_MAINGIFT;
        AudioMusicManager.PlayEffectByID("UI_button");
        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_CheapGift, true);
    }

    /// <summary>
    /// 在线奖励初始化按钮图标
    /// </summary>
    public void OnlineInit()
    {
        m_onlineTipGo.SetActive(false);
        m_timeValue = 0;
        for (int i = 0; i < SaveManager.Instance.OnlineStates.Length; i++)
        {
            if (SaveManager.Instance.OnlineStates[i] == (int)OnlineUI.Online_State.KEY)
            {
                m_onlineTipGo.SetActive(true);
                m_onlineTimeText.text = "可领取";
                break;
            }
        }
    }
    /// <summary>
    /// 跳转至在线界面
    /// </summary>
    public void GotoOnlineInfo()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        DataReportManager.instance.RecordFightButton("主界面在线奖励");
        m_onlineGo.SetActive(true);
    }

    /// <summary>
    /// 更新计时
    /// </summary>
    public void UpdateTime()
    {
        m_beginTime += Time.deltaTime;
        if (m_beginTime > m_intervalTime)
        {
            m_beginTime = 0;
            if (!m_onlineTipGo.activeSelf)
            {
                bool haveOnline = false;
                for (int i = 0; i < SaveManager.Instance.OnlineStates.Length; i++)
                {
                    if (SaveManager.Instance.OnlineStates[i] == (int)OnlineUI.Online_State.KEY)
                    {
                        return;
                    }
                    else if(SaveManager.Instance.OnlineStates[i] == (int)OnlineUI.Online_State.LOCK)
                    {
                        haveOnline = true;
                        m_timeValue = SaveManager.Instance.m_onlineCondition[i] - SaveManager.Instance.OnlineTime;
                        m_onlineTimeText.text = string.Format("{0}:{1}", ((int)(m_timeValue / 60)).ToString("00"), (m_timeValue % 60).ToString("00"));
                        return;
                    }
                        
                }
                // Reached only when no slot was KEY or LOCK, because both branches return.
                if(!haveOnline)// 没有可用时间
                {
                    m_timeGo.SetActive(false);
                }
            }
            
        }

    }

    void Update()
    {
        UpdateTime();
    }

    private GameObject m_equipRed;
    private GameObject m_weaponRed;
    /// <summary>
    /// 检查装备界面红点
    /// </summary>
    public void CheckEquip()
    { 
        if (EquipDataManager.Instance.EquipCanUpgrade())
        {
            m_equipRed.SetActive(true);
        }
        else
        {
            m_equipRed.SetActive(false);
        }
    }   
    /// <summary>
    /// 检查兵器红点
    /// </summary>
    public void CheckWeapon()
    {
        m_weaponRed.SetActive(false);
        for (int i = 0; i < WeaponDataManager.WEAPON_TYPE_NUM; i++)
        {
            if (WeaponDataManager.instance.IsWeaponTypeUp(i))
            {
                m_weaponRed.SetActive(true);
            }
        }
    }
    void ShowLabourDayContent()
    {
    }
    /// <summary>
    /// 购买超值礼包
    /// </summary>
    private void GotoShopCheap()
    {
        MainFunc.gotoShop(GameDefine.EN_GoodType.GoodCheap);
    }
    /// <summary>
    /// Cached sign-in center instance, created on first open by OpenNewSignInCenter.
    /// </summary>
    GameObject signInGo;

    /// <summary>
    /// The base-upgrade icon shows only when the saved notice value equals 1.
    /// </summary>
    public void CheckBaseUpgrade()
    {
        m_baseUpgradeIcon.SetActive(SaveManager.Instance.GetNotice()==1);
    }

    #region 新版签到通用框

    /// <summary>
    /// Loads and instantiates the sign-in center prefab once and reuses it, reactivating it when it
    /// was hidden.
    /// </summary>
    public void OpenNewSignInCenter()
    {
        if (signInGo == null)
        {
            UnityEngine.Object obj = Resources.Load("PreLoadUI/SignInCenter");
            signInGo = Instantiate(obj) as GameObject;
            signInGo.transform.localScale = Vector3.one;
        }
        if (!signInGo.activeInHierarchy)
        {
            signInGo.SetActive(true);
        }
    }

    #endregion
    #region 黄金转盘
    /// <summary>
    /// Applies the lucky_reset rows that are newer than the last played version. First it takes the
    /// id of the row whose version matches m_lastversion (the last match wins); then it applies the
    /// clear flags of every row with a greater id. If no row matches, curId stays int.MaxValue and
    /// nothing is cleared. Example: ids 1, 2, 3 with the old version on row 2 process only row 3.
    /// </summary>
    void TryClearTurnData()
    {
        int curId = int.MaxValue;
        for (int i = 0; i < lucky_reset.Instance().num(); i++)
        {
            string version = lucky_reset.Instance().get(i, "version");
            if (version.Equals(GlobalData.m_lastversion))
            {
                curId = lucky_reset.Instance().getInt(i, "id");
            }
        }
        for (int i = 0; i < lucky_reset.Instance().num(); i++)
        {
            int id = lucky_reset.Instance().getInt(i, "id");
            if (curId >= id)
            {
                continue;
            }
            int gold = lucky_reset.Instance().getInt(i, "cleargold");
            int dia = lucky_reset.Instance().getInt(i, "cleardiamond");
            int sign = lucky_reset.Instance().getInt(i, "clearsign");
            if (gold == 1)
            {
                // cleargold resets luck value 2 and cleardiamond resets luck value 1, as passed to
                // ResetLuckValue.
                SaveManager.Instance.ResetLuckValue(2);
            }
            if (dia == 1)
            {
                SaveManager.Instance.ResetLuckValue(1);
            }
            if (sign == 1)
            {
                SaveManager.Instance.ClearSignInDate();
            }
        }
    }
    #endregion

    #region 更新公告
    /// <summary>
    /// Shows one notice-board popup per notice. It expects each ShowPopUI call to append a board to
    /// NoticeBoardList, since the list is cleared first and then indexed by i. Every board after
    /// the first is hidden, and each receives its notice and a 1-based index. Setting m_inGame
    /// stops Start from popping the boards again.
    /// </summary>
    void PopUpdateBoard()
    {
        NoticeBoardData.Instance.NoticeBoardList.Clear();
        if (NoticeBoardData.Instance.NoticeList.Count > 0)
        {
            for (int i = 0; i < NoticeBoardData.Instance.NoticeList.Count; i++)
            {
                PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NoticeBoard, true);
                if (i != 0)
                {
                    NoticeBoardData.Instance.NoticeBoardList[i].parent.gameObject.SetActive(false);
                }
                vp_TargetEvent<NoticeBoardData.NoticeData, int>.Send(NoticeBoardData.Instance.NoticeBoardList[i], EventName.UPDATE_NOTICE, NoticeBoardData.Instance.NoticeList[i], i + 1);
            }
        }
        GlobalData.m_inGame = true;
    }
    /// <summary>
    /// SHOW_UPDATE handler; _num is a zero-based index into NoticeBoardList and reveals that hidden
    /// board.
    /// </summary>
    void ShowUpdateBoard(int _num)
    {
        NoticeBoardData.Instance.NoticeBoardList[_num].parent.gameObject.SetActive(true);
    }
    #endregion

    #region 版本更新
    /// <summary>
    /// CHECK_VERSION_UPDATE handler. It performs the same version reset as Start and also shows the
    /// current version's announcement unless its Description is "-1", with each &amp; turned into a
    /// line break.
    /// </summary>
    void CheckVersionUpdate()
    {
        if (GlobalData.m_lastversion != FunctionSwitch.VERSION && !GlobalData.m_isNewPlayer)
        {
            TryClearTurnData();
            GlobalData.m_lastversion = FunctionSwitch.VERSION;
            if (announcement.Instance().getById(FunctionSwitch.VERSION, "Description") != "-1")
            {
                m_updateInfoText.text = announcement.Instance().getById(FunctionSwitch.VERSION, "Description").Replace("&", "\n");
                m_updateInfoObject.SetActive(true);
            }
        }
    }
    #endregion

    #region 角色模型切换

    /// <summary>
    /// Role 1 is the male character, as SwitchRole's icon choice shows. From role 1 it switches to
    /// role 2 when owned, otherwise opens the purchase view; from any other role it switches back
    /// to role 1. The role is saved before SwitchRole so the icon reads the new value.
    /// </summary>
    void ChangeCharacter()
    {
        if (SaveManager.Instance.LoadRole() == 1)
        {
            if (SaveManager.Instance.HaveRole(2))
            {
                vp_GlobalEvent<GameDefine.CHARACTER>.Send(EventName.CHANG_CHARACTER, GameDefine.CHARACTER.C_FEMALE);
                SaveManager.Instance.SaveRole(2);
                SwitchRole();
            }
            else
            {
                ShowCharacterBuy();
            }
        }
        else
        {
            vp_GlobalEvent<GameDefine.CHARACTER>.Send(EventName.CHANG_CHARACTER, GameDefine.CHARACTER.C_Male);
            SaveManager.Instance.SaveRole(1);
            SwitchRole();
        }
    }

    /// <summary>
    /// Previews the female model, hides the side buttons and, once the bottom-bar animation ends,
    /// fills and shows the purchase panel through OnShowCharacterBuy. UIReset undoes all of this.
    /// </summary>
    public void ShowCharacterBuy()
    {
        vp_GlobalEvent<GameDefine.CHARACTER>.Send(EventName.CHANG_CHARACTER, GameDefine.CHARACTER.C_FEMALE);
        m_characterSwitchButton.gameObject.SetActive(false);
        turnTableButton.gameObject.SetActive(false);
        m_droneButton.gameObject.SetActive(false);
        if (m_collectionActButton.gameObject.activeInHierarchy)
        {
            m_collectionActButton.gameObject.SetActive(false);
        }
        if(m_qqButton.gameObject.activeInHierarchy)
        {
            m_qqButton.gameObject.SetActive(false);
        }
            m_animPos.PlayWeaponAnim();
        m_animPos.PlayButtomAnim(OnShowCharacterBuy);
        m_btnBack.image.sprite = m_sprite[4];
        m_btnBack.image.SetNativeSize();
    }
    private void OnShowCharacterBuy()
    {
        // Name, description and extra attribute text all come from hero table row 302.
        m_characterName.text = hero.Instance().getById("302", "hero_name");
        m_characterIntro.text = hero.Instance().getById("302", "hero_describe");
        m_characterAttribute.text = hero.Instance().getById("302", "hero_extra");
        m_characterBuyPanel.SetActive(true);
        RectTransform pos = m_panelInfo.transform as RectTransform;
        pos.anchoredPosition3D = new Vector3(pos.sizeDelta.x, pos.anchoredPosition3D.y, pos.anchoredPosition3D.z);
        pos.DOAnchorPos3D(Vector3.zero, 0.33f);
        m_PanelBtm.SetActive(false);
        m_UIPlayerButton.interactable = true;
        // OnBackFromMain sends EXITEQUIPMODEL to leave this model view when the purchase panel is
        // closed.
        vp_GlobalEvent.Send(EventName.GOTOEQUIPUIMODEL);
    }

    /// <summary>
    /// Syncs the role button's effects and icon with the saved role: 1 shows the male set, and any
    /// other value shows the female set.
    /// </summary>
    private void SwitchRole()
    {
        if (SaveManager.Instance.LoadRole() == 1)
        {
            m_ef_male.SetActive(true);
            m_ef_female.SetActive(false);
            m_characterIcon.sprite = IconManager.Instance.GetSpriteByImgName("main_maleIcon");
        }
        else
        {
            m_ef_male.SetActive(false);
            m_ef_female.SetActive(true);
            m_characterIcon.sprite = IconManager.Instance.GetSpriteByImgName("main_femaleIcon");
        }
        m_characterIcon.SetNativeSize();
    }
    #endregion

    void ShowDroneCanvas()
    {
        MainFunc.GotoDrone();
        // Also tells the guide system that DroneButton was clicked, so guide steps waiting on that
        // click can advance.
        vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "ClickButton", "DroneButton");
    }

    GameObject m_drone;
    /// <summary>
    /// Destroys any earlier model, then loads the prefab named by uac_prefab for the saved drone,
    /// using id 101 when the saved drone is 0. The model is parented to the drone button with a
    /// fixed local offset, rotation and scale of 250. If the prefab is missing, the method only
    /// logs.
    /// </summary>
    void LoadDroneModel()
    {
        if (m_drone != null)
        {
            Destroy(m_drone);
            m_drone = null;
        }
        string id;
        string resName;
        GameObject loadRes;
        if (SaveManager.Instance.CurDrone() != 0)
        {
            id = SaveManager.Instance.CurDrone().ToString();
        }
        else
        {
            id = "101";
        }
        resName = uac.Instance().getById(id, "uac_prefab");
        loadRes = Resources.Load("actor/player/" + resName) as GameObject;
        if (loadRes != null)
        {
            m_drone = Instantiate(loadRes) as GameObject;
            m_drone.transform.SetParent(m_droneButton.transform);
            m_drone.transform.localPosition = new Vector3(-72f, 0f, 1000f);
            m_drone.transform.localEulerAngles = new Vector3(25f, 205f, 6f);
            m_drone.transform.localScale = new Vector3(250f, 250f, 250f);
        }
        else
        {
            Debug.Log("Obj is null !");
        }

    }
    // Asks the server which activities are open before OnEnable shows their buttons.
    void GetActivityStates()
    {
        // Activity 1 is read from collect_info and activity 2 from turntable_info; each flag is
        // true only for a non-null response with status 0 and state 1.
        NetUtil.Instance.GetActivityState((_cmd, _content) =>
        {
            GetActiveInfoRes res = PackCodec.Deserialize<GetActiveInfoRes>(_content);
            GlobalData.m_collectionActivityIsOpen = res != null && res.status == 0 && res.collect_info.state == 1;
        }, 1, 2, false);
        NetUtil.Instance.GetActivityState((_cmd, _content) =>
        {
            GetActiveInfoRes res = PackCodec.Deserialize<GetActiveInfoRes>(_content);
            GlobalData.m_turnActivityIsOpen = res != null && res.status == 0 && res.turntable_info.state == 1;
        }, 2, 2, false);
        HttpUtility.Instance.HttpRequest(2, false, true, Cmd.QueryQQActive, new QueryQQActiveReq(), (_cmd, _content) =>
        {
            QueryQQActiveRes res = PackCodec.Deserialize<QueryQQActiveRes>(_content);
            // Unlike the other two queries, the QQ activity counts as open when its state is 0.
            GlobalData.m_qqActivityIsOpen = res != null && res.status == 0 && res.state == 0;
        });
    }

    /// <summary>
    /// Queries the collection activity again on click, with the last argument true rather than the
    /// false Awake uses, and handles the result in OnGetCollectionConfig.
    /// </summary>
    private void ShowCollectionActivity()
    {
        DataReportManager.instance.RecordButton("糖果计划");
        NetUtil.Instance.GetActivityState(OnGetCollectionConfig, 1, 2, true);
    }

    /// <summary>
    /// State 1 opens the collection popup once level 10 is unlocked, or always in the editor or a
    /// debug build, and otherwise shows an unlock dialog. States 2 and 3 show not-open and state 4
    /// shows ended; both clear the open flag. A null or failed response shows a network error.
    /// Other states do nothing.
    /// </summary>
    private void OnGetCollectionConfig(uint _cmd, byte[] _content)
    {
        GetActiveInfoRes res = PackCodec.Deserialize<GetActiveInfoRes>(_content);
        if (res != null && res.status == 0)
        {
            switch (res.collect_info.state)
            {
                case 1:// 活动开启
                    CollectionManager.Instance.NewActJudge(res);

                    //处理活动图标
                    GlobalData.m_collectionActivityIsOpen = true;
                    if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Debug.isDebugBuild == true)
                    {
                        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_CollectionActivity, true);
                        CollectionManager.Instance.CollectActivityInfo = res.collect_info;
                        vp_GlobalEvent<CollectActiveInfo>.Send(EventName.REFRESH_COLLECTION_ACT, res.collect_info);
                    }
                    else if (SaveManager.Instance.ModeGroup[(int)GlobalData.GameMode.NormalBattle].GetlevelIsUnlock(10))
                    {
                        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_CollectionActivity, true);
                        CollectionManager.Instance.CollectActivityInfo = res.collect_info;
                        vp_GlobalEvent<CollectActiveInfo>.Send(EventName.REFRESH_COLLECTION_ACT, res.collect_info);
                    }
                    else
                    {
                        PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "通关第二章开启", false, 0);
                    }
                    break;
                case 2:// 活动开启未报名
                case 3:// 活动尚未开启
                    GlobalData.m_collectionActivityIsOpen = false;
                    PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "活动未开启", false, 0);// 关闭按钮
                    break;
                case 4:// 活动已经结束
                    GlobalData.m_collectionActivityIsOpen = false;
                    PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "活动已经结束", false, 0);// 关闭按钮 
                    break;
            }
        }
        else
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "网络异常", false, 0);// 关闭按钮 
        }


    }

    private void ShowTurnActCanvas()
    {
        DataReportManager.instance.RecordButton("转盘抽奖活动");
        NetUtil.Instance.GetActivityState(OnGetTurnActConfig, 2, 2, true);
    }

    /// <summary>
    /// State 1 opens the turn activity. When the server's newest activity id differs from the saved
    /// one, the new id is saved and item 7002's count is reset to 0. GotoTurnAct must set up
    /// MainFunc.m_turnActCanvas before the refresh is sent to it. States 2 to 4 mirror the
    /// collection handler.
    /// </summary>
    private void OnGetTurnActConfig(uint _cmd, byte[] _content)
    {
        GetActiveInfoRes res = PackCodec.Deserialize<GetActiveInfoRes>(_content);
        if (res != null && res.status == 0)
        {
            switch (res.turntable_info.state)
            {
                case 1:// 活动开启
                    if (SaveManager.Instance.GetTurnActID() != res.newest_active_id)
                    {
                        SaveManager.Instance.SaveTurnActID(res.newest_active_id);
                        ItemManager.instance.SetItemNum(7002, 0);
                    }
                    GlobalData.m_turnActivityIsOpen = true;
                    TurnActManager.Instance.TurnActivityInfo = res.turntable_info;
                    MainFunc.GotoTurnAct();
                    vp_TargetEvent<TurntableActiveInfo>.Send(MainFunc.m_turnActCanvas.transform, EventName.REFRESH_TURN_ACT, res.turntable_info);
                    break;
                case 2:// 活动开启未报名
                case 3:// 活动尚未开启
                    GlobalData.m_turnActivityIsOpen = false;
                    PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "活动未开启", false, 0);// 关闭按钮
                    break;
                case 4:// 活动已经结束
                    GlobalData.m_turnActivityIsOpen = false;
                    PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "活动已经结束", false, 0);// 关闭按钮 
                    break;
            }
        }
        else
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "网络异常", false, 0);// 关闭按钮 
        }
    }

    /// <summary>
    /// Delegates to the ValentineMgr singleton to show its UI.
    /// </summary>
    private void OpenValentineActive()
    {
        SingletonCS<ValentineMgr>.Instance.ShowUI();
    }

    /// <summary>
    /// 加载情人节配置
    /// </summary>
    void LoadValentineConfig()
    {
        HttpUtility.Instance.HttpRequestTime(3, false, false, OnGetValentineTime);
    }

    /// <summary>
    /// obj is expected to be a time string. On null nothing happens, so the button OnEnable hid
    /// stays hidden.
    /// </summary>
    void OnGetValentineTime(object obj)
    {
        if (null != obj)
        {
            System.DateTime netTime = HttpUtility.StrToDateTime((string)obj);
            if (GameDefine.CheckActive(netTime))
            {
                m_btnValentine.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each click re-queries the QQ activity state before showing the board.
    /// </summary>
    private void ShowQQ()
    {
        GetQQConfig();
    }

    private void GetQQConfig()
    {
        QueryQQActiveReq req = new QueryQQActiveReq();
        HttpUtility.Instance.HttpRequest(2, false, true, Cmd.QueryQQActive, req, OnGetQQConfig);
    }

    /// <summary>
    /// State 0 marks the activity open, saves the server timestamp only if no QQ time is stored
    /// yet, shows the QQ board and sends it the activity info. Any other state with status 0 does
    /// nothing, and a failed response shows a network error.
    /// </summary>
    private void OnGetQQConfig(uint _cmd, byte[] _content)
    {
        QueryQQActiveRes res = PackCodec.Deserialize<QueryQQActiveRes>(_content);
        if (res != null && res.status == 0)
        {
            if (res.state == 0)//开启
            {
                GlobalData.m_qqActivityIsOpen = true;
                if (string.IsNullOrEmpty(SaveManager.Instance.GetQQtTime()))
                {
                    SaveManager.Instance.SaveQQTime(res.activeinfo.cur_timestamp.ToString());
                }
                PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_QQBoard, true);
                vp_GlobalEvent<QQActiveInfo>.Send(EventName.REFRESH_QQ, res.activeinfo);
            }
           
        }
        else
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "网络异常", false, 0);// 关闭按钮 
        }
    }

    /// <summary>
    /// CLOSE_QQ target event handler, registered in OnEnable and removed in OnDisable.
    /// </summary>
    private void CloseQQButton()
    {
        m_qqButton.gameObject.SetActive(false);
    }
}
