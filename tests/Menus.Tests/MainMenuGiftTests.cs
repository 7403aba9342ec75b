/*
 * Tests the main menu through MainUiControl, loaded with the Load script line: its gift buttons,
 * red dots, sign-in and activity centres, start-up popups, notice boards and version reset. The
 * field initializers save ChannelSdk.ShowCheap, SignInManager.m_serverDate and
 * FunctionSwitch.VERSION, and they run before the constructor's Reset. Dispose puts these values
 * back and clears the three exit flags after each test, so one test's changes to these statics
 * don't reach the next. Purchases are recorded through BuyManager, and TestScene's members are
 * called unqualified through the static using.
 */
using System;
using UnityEngine;
using Xunit;
using K = BuyManager.EN_KindType;
using static TestScene;

public class MainMenuGiftTests : IDisposable
{
    const string Load = "load MainUiControl";
    bool m_cheap = ChannelSdk.ShowCheap;
    DateTime m_date = SignInManager.m_serverDate;
    string m_version = FunctionSwitch.VERSION;

    public MainMenuGiftTests()
    {
        TestScene.Reset();
    }

    public void Dispose()
    {
        GlobalData.m_exitToEquip = GlobalData.m_exitToShop = GlobalData.m_exitToWeapon = false;
        ChannelSdk.ShowCheap = m_cheap;
        SignInManager.m_serverDate = m_date;
        FunctionSwitch.VERSION = m_version;
    }

    /// <summary>
    /// Records each kind, in order, with BuyManager.RecordBuy; K is the alias for
    /// BuyManager.EN_KindType.
    /// </summary>
    static void Buy(params K[] kinds) => Array.ForEach(kinds, BuyManager.GetInstance().RecordBuy);
    static void Save(string key, int value) => PlayerPrefs.SetInt(key, value);
    /// <summary>
    /// Today's date as yyyy-MM-dd, the form the tests save for sign_in_date and act_day.
    /// </summary>
    static string Today => DateTime.Now.ToString("yyyy-MM-dd");

    [Fact]
    public void GiftButtonsOpenPopupsAndHideOnceBought()
    {
        ChannelSdk.ShowCheap = true;
        // With the cheap flag on and the newbie pack bought, each gift click's popup name appears
        // in the output, while ShowPresent 3 opens no popup at all.
        Buy(K.e_NewBiePre);
        string o = Run(Load, "click CheapGift", "click NewYearGift",
            "click GunGodGift", "click CheapButton", "call MainUiControl ShowPresent 1", "call MainFunc back");
        foreach (string s in new[] { "e_CheapGift", "e_FQGift", "e_LQGift", "GoodCheap", "e_BestGod" })
            Assert.Contains(s, o);
        Assert.DoesNotContain("popup", Run("call MainUiControl ShowPresent 3"));

        // After the cheap and FQ gifts are bought and the flag is turned off, PLAYERDATACHANGE
        // alone must hide all three gift buttons, with no reload.
        Buy(K.e_CheapGift, K.e_FQGift);
        ChannelSdk.ShowCheap = false;
        Run("send PLAYERDATACHANGE");
        Assert.False(On("CheapGift") || On("NewYearGift") || On("CheapButton"));
    }

    [Fact]
    public void BoughtVipShowsGoldVipAndBuyVipOpensPopup()
    {
        Buy(K.e_VIPPre);
        // A bought VIP pack gives the gold VIP look, with sprite index 3 and the ef_vip_tex
        // effect, and BuyVip still opens the e_Vip popup.
        string o = Run(Load, "call MainUiControl BuyVip", "show");
        Assert.Contains("Image sprite=m_sprite[3]", o);
        Assert.True(On("ef_vip_tex"));
        Assert.False(On("PresentVip/TipImg"));
        Assert.Contains("popup: e_Vip", o);
    }

    [Fact]
    public void RedDotsFollowSaveAndTables()
    {
        // Gold 200, mission progress 1 and notice 1 light the mission and upgrade dots but not the
        // other two; after PLAYERDATACHANGE, gold 500, mission 1 taken and notice 0 give the
        // reverse.
        Save("gold", 200);
        Save("mission_progress_1", 1);
        Save("notice", 1);
        Run(Load);
        Assert.True(On("missionNewMess") && On("BaseUpgrade"));
        Assert.False(On("RedState") || On("weaponRedState"));

        Save("gold", 500);
        Save("mission_taken_1", 1);
        Save("notice", 0);
        Run("send PLAYERDATACHANGE");
        Assert.False(On("missionNewMess") || On("BaseUpgrade"));
        Assert.True(On("RedState") && On("weaponRedState"));
    }

    [Fact]
    public void SignInTipShowsUntilSignedAndCentreCreatedOnce()
    {
        Run(Load, "click PresentAttendance");
        Assert.True(On("PresentAttendance/TipImg"));
        GameObject centre = Find("SignInCenter(Clone)");
        centre.SetActive(false);
        // With the server date and the saved sign-in date both today, ATTENDMONTHDAY hides the
        // tip, and the next click reuses and reactivates the same centre.
        SignInManager.m_serverDate = DateTime.Today;
        PlayerPrefs.SetString("sign_in_date", Today);
        Run("send ATTENDMONTHDAY", "click PresentAttendance");
        Assert.False(On("PresentAttendance/TipImg"));
        Assert.Same(centre, Find("SignInCenter(Clone)"));
        Assert.True(centre.activeSelf);
    }

    [Fact]
    public void FirstLoginAtLevel20OpensSignInPushAndTodaysTask()
    {
        // A first login at unlock level 20 opens the sign-in centre and the e_BestGod popup, and
        // CHOOSEACTITEM reports the task chosen for the day.
        GlobalData.m_firstLogin = true;
        Save("unlock_level_1", 20);
        PlayerPrefs.SetString("act_day", Today);
        Save("act_progress_1", 3);
        Save("act_progress_2", 5);
        int chosen = 0;
        vp_GlobalEvent<int>.Register(EventName.CHOOSEACTITEM, m => chosen = m);
        string o = Run(Load);
        Assert.NotNull(Find("SignInCenter(Clone)"));
        Assert.Contains("popup: e_BestGod", o);
        // The expected item follows the weekday: Monday gives 1; Friday, Saturday and Sunday give
        // 2; other days give 0. The activity centre exists only when the item is above 0, so on a
        // Wednesday the test expects 0 and no centre.
        Assert.Equal((int)DateTime.Now.DayOfWeek switch { 1 => 1, 0 or 5 or 6 => 2, _ => 0 }, chosen);
        Assert.Equal(chosen > 0, Find("ActivityCenter(Clone)") != null);
    }

    [Fact]
    public void ActCentreDotForClaimableTaskAndMenuCreatedOnce()
    {
        // Progress 3 on task 1 today sets the centre dot. Opening the centre clears it, and a
        // second open prints no centre line and reactivates the same menu.
        PlayerPrefs.SetString("act_day", Today);
        Save("act_progress_1", 3);
        Run(Load);
        Assert.True(On("PresentCenter/TipImg"));
        Run("call MainUiControl OpenActCenter");
        Assert.False(On("PresentCenter/TipImg"));
        GameObject menu = Find("ActivityCenter(Clone)");
        menu.SetActive(false);
        Assert.DoesNotContain("centre", Run("call MainUiControl OpenActCenter"));
        Assert.True(menu.activeSelf);
    }

    [Fact]
    public void StartOpensExitMenusAndPresentUnlessYellowsOwned()
    {
        GlobalData.m_exitToEquip = GlobalData.m_exitToWeapon = GlobalData.m_exitToShop = true;
        // With all exit flags set and a weapons list led by 1101, start-up opens the equip canvas,
        // weapon 1101, the shop and the e_BestGod popup.
        PlayerPrefs.SetString("weapons", "1101|1001");
        string o = Run(Load);
        foreach (string s in new[] { "EquipCanvas", "weapon 1101", "GoodWeapen", "e_BestGod" })
            Assert.Contains(s, o);

        GlobalData.m_exitToEquip = false;
        GlobalData.m_exitToShop = true;
        // Once both yellow weapons are bought, the shop still opens but no popup is shown.
        Buy(K.e_YellowAK47, K.e_YellowM82A1);
        UnityPlayer.Reset();
        o = Run(Load);
        Assert.Contains("GoodWeapen", o);
        Assert.DoesNotContain("popup", o);
    }

    /// <summary>
    /// Added to the notice board prefab's Board child, so each board made from it registers in
    /// Awake for UPDATE_NOTICE on its own transform and appends the title and index it receives to
    /// Got.
    /// </summary>
    class NoticeSpy : MonoBehaviour
    {
        public static string Got;
        void Awake() => vp_TargetEvent<NoticeBoardData.NoticeData, int>.Register(transform, EventName.UPDATE_NOTICE, (n, i) => Got += n.m_title + i);
    }

    [Fact]
    public void NoticesPopOneBoardEachAndShowUpdateOpensBoardN()
    {
        GlobalData.m_inGame = false;
        ((GameObject)Resources.Load("PopUI/e_NoticeBoard")).transform.Find("Board").gameObject.AddComponent<NoticeSpy>();
        NoticeSpy.Got = "";
        Run(Load);
        bool Shown(int i) => NoticeBoardData.Instance.NoticeBoardList[i].parent.gameObject.activeSelf;
        // Two boards each got one notice, with indices 1 and 2; only the first is shown until
        // SHOW_UPDATE 1 opens the one at list index 1.
        Assert.Equal("停服维护公告1新版本公告2", NoticeSpy.Got);
        Assert.True(Shown(0));
        Assert.False(Shown(1));
        Run("send SHOW_UPDATE 1");
        Assert.True(Shown(1));
    }

    [Fact]
    public void VersionUpdateResetsOnceAndShowsAnnouncement()
    {
        string[] keys = { "luck_value_1", "luck_value_2", "sign_in_date" };
        // Each key is set to the string 7, so HasKey tells whether the load deleted it.
        void Set() => Array.ForEach(keys, k => PlayerPrefs.SetString(k, "7"));
        Set();
        GlobalData.m_lastversion = "1.2.0";
        // A lastversion of 1.2.0 makes the load delete all three keys; the next load after
        // UnityPlayer.Reset keeps them, so the reset runs once.
        Run(Load);
        Assert.False(Array.Exists(keys, PlayerPrefs.HasKey));

        Set();
        UnityPlayer.Reset();
        Run(Load);
        Assert.True(Array.TrueForAll(keys, PlayerPrefs.HasKey));

        GlobalData.m_lastversion = "1.2.0";
        UnityPlayer.Reset();
        // A MainUiControl added on a bare object, with lastversion 1.2.0 again, answers
        // CHECK_VERSION_UPDATE by showing the update panel with the golden modes text.
        new GameObject("M").AddComponent<MainUiControl>();
        Run("send CHECK_VERSION_UPDATE");
        Assert.Equal("新增四个黄金模式\n每个模式每天免费挑战一次", Text("updateInfo"));
        Assert.True(On("UpdateInfoPanel"));

        Set();
        // With VERSION set to 1.4.0, the load deletes none of the keys.
        FunctionSwitch.VERSION = "1.4.0";
        UnityPlayer.Reset();
        Run(Load);
        Assert.True(Array.TrueForAll(keys, PlayerPrefs.HasKey));
    }
}
