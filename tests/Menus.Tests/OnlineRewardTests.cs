/*
 * Checks the online reward flow: the ActivityItem row that shows an award list, a state and a
 * countdown, and the main menu's online button that counts down saved online time. The constructor
 * clears the scene, zeroes the static MainUiControl.m_beginTime and counts PLAYERDATACHANGE events
 * in m_sent, so a test can tell how many times player data was announced. UpdateUI takes a state
 * and a row index; state 1 shows the wait button, 2 the claim button, 3 the taken button, and 0 a
 * fixed text with no countdown.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;
using static TestScene;

public class OnlineRewardTests
{
    int m_sent;

    public OnlineRewardTests()
    {
        TestScene.Reset();
        MainUiControl.m_beginTime = 0;
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, () => m_sent++);
    }

    [Fact]
    public void CreateAwardAddsOneIconPerAward()
    {
        // CreateAward 2 fills the grid with two children, each holding an Icon image and a Num
        // text.
        TestScene.Run("load ActivityItem", "call ActivityItem CreateAward 2");

        Transform grid = TestScene.Find("ActivityItem/Grid").transform;
        Assert.Equal(2, grid.childCount);
        Assert.Equal("icon_gold", grid.GetChild(0).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("1000", grid.GetChild(0).Find("Num").GetComponent<Text>().text);
        Assert.Equal("icon_7001", grid.GetChild(1).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("2", grid.GetChild(1).Find("Num").GetComponent<Text>().text);
    }

    [Fact]
    public void UpdateUIShowsEachStateAndCountdown()
    {
        // UpdateTime takes seconds and formats mm:ss dropping the fraction: 125 gives 02:05, and
        // 119.6 gives 01:59 rather than rounding up to 02:00.
        TestScene.Run("load ActivityItem", "call ActivityItem UpdateUI 1 0", "call ActivityItem UpdateTime 125");
        Assert.True(On("ActivityItem/WaitButton"));
        Assert.Equal("剩余时间: <color=#00FF00>02:05</color>", TestScene.Text("ActivityItem/TimeText"));
        TestScene.Run("call ActivityItem UpdateTime 119.6");
        Assert.Equal("剩余时间: <color=#00FF00>01:59</color>", TestScene.Text("ActivityItem/TimeText"));

        // Moving to state 2 hides the countdown and raises PLAYERDATACHANGE once.
        TestScene.Run("call ActivityItem UpdateUI 2 0");
        Assert.True(On("ActivityItem/UnGetButton"));
        Assert.False(On("ActivityItem/TimeText"));
        Assert.Equal(1, m_sent);

        TestScene.Run("call ActivityItem UpdateUI 3 0");
        Assert.True(On("ActivityItem/GetButton"));
        Assert.False(On("ActivityItem/UnGetButton"));

        TestScene.Run("call ActivityItem UpdateUI 0 0", "call ActivityItem UpdateTime 30");
        Assert.Equal("未开始", TestScene.Text("ActivityItem/TimeText"));
    }

    [Fact]
    public void ClaimGrantsAwardsOnceAndSavesTaken()
    {
        // Claiming award list 1 from row 1 in state 2 grants 50 diamonds and 500 gold, stores
        // state 3 for entry 1, shows the taken button and a success popup, and raises a second
        // data change.
        string output = TestScene.Run("load ActivityItem", "call ActivityItem CreateAward 1",
            "call ActivityItem UpdateUI 2 1", "click ActivityItem/UnGetButton");

        Assert.Contains("在线奖励1领取", output);
        Assert.Equal(50, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal(500, PlayerPrefs.GetInt("gold"));
        Assert.Equal(3, SaveManager.Instance.OnlineStates[1]);
        Assert.True(On("ActivityItem/GetButton"));
        Assert.Equal("领取成功", TestScene.Text("e_CustomGet(Clone)/Text"));
        Assert.Equal(2, m_sent);

        // A second click leaves diamonds at 50, so the reward is granted only once.
        TestScene.Run("click ActivityItem/UnGetButton");
        Assert.Equal(50, PlayerPrefs.GetInt("diamonds"));
    }

    [Fact]
    public void ClaimOfOwnedWeaponShowsWeaponTip()
    {
        // Award list 3 with row 0 still grants 100 diamonds, and the popup text names weapon 1001
        // as already owned.
        TestScene.Run("load ActivityItem", "call ActivityItem CreateAward 3",
            "call ActivityItem UpdateUI 2 0", "click ActivityItem/UnGetButton");

        Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
        Assert.Contains("已拥有武器：1001", TestScene.Text("e_CustomGet(Clone)/Text"));
    }

    [Fact]
    public void OnlineButtonCountsDownEachSecond()
    {
        // Entry 0 is waiting with 475 seconds saved: the text stays empty through 59 frames and
        // reads 02:05 after two more, with no claim tip.
        SaveManager.Instance.SetOnlineStates(0, 1);
        PlayerPrefs.SetInt("online_time", 475);

        TestScene.Run("load MainUiControl", "frame 59");
        Assert.Equal("", TestScene.Text("OnlineButton/TimeBg/TimeText"));

        TestScene.Run("frame 2");
        Assert.Equal("02:05", TestScene.Text("OnlineButton/TimeBg/TimeText"));
        Assert.False(On("OnlineButton/TipImg"));
    }

    [Fact]
    public void OnlineButtonShowsClaimableThenHidesWhenAllTaken()
    {
        // Entry 0 taken and entry 1 claimable make the button show the tip and the claimable text;
        // once entries 1 and 2 are also 3, OnlineInit hides the time background.
        SaveManager.Instance.SetOnlineStates(0, 3);
        SaveManager.Instance.SetOnlineStates(1, 2);

        TestScene.Run("load MainUiControl", "frame 61", "call MainUiControl GotoOnlineInfo");
        Assert.True(On("OnlineButton/TipImg"));
        Assert.Equal("可领取", TestScene.Text("OnlineButton/TimeBg/TimeText"));
        Assert.True(On("MainUiControl/OnlinePanel"));

        SaveManager.Instance.SetOnlineStates(1, 3);
        SaveManager.Instance.SetOnlineStates(2, 3);
        TestScene.Run("call MainUiControl OnlineInit", "frame 61");
        Assert.False(On("OnlineButton/TimeBg"));
    }
}
