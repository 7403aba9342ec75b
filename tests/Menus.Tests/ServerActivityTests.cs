/*
 * Checks the server-driven activity buttons on the main menu (collection, turn, QQ and valentine)
 * against the shared in-process game server from TestScene. Each test resets the save and sets
 * SignInManager.m_serverDate to DateTime.MinValue; Dispose restores that date and
 * Debug.isDebugBuild from values captured when the instance was built. Server() returns fresh
 * GameServerOptions, so a test changes states, ids or the clock on them before the next command to
 * alter the replies. Listen collects the payloads of global events whose argument type is in the
 * game's pvp namespace into m_got.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using UnityEngine;
using static GlobalData;
using static TestScene;

public class ServerActivityTests : IDisposable
{
    const string ClickCollection = "click CollectionActivityButton", ClickTurnAct = "click SBGift/TurnActButton", ClickQQ = "click QQButton", LoadMenu = "load MainUiControl";
    /// <summary>
    /// Field initializers run before the constructor, so these hold the values from before Reset.
    /// </summary>
    bool m_debug = Debug.isDebugBuild;
    DateTime m_date = SignInManager.m_serverDate;
    List<object> m_got = new List<object>();

    public ServerActivityTests()
    {
        Reset();
        SignInManager.m_serverDate = DateTime.MinValue;
    }

    public void Dispose()
    {
        Debug.isDebugBuild = m_debug;
        SignInManager.m_serverDate = m_date;
    }

    /// <summary>
    /// The payload type is found by name in MainUiControl's assembly and On&lt;A&gt; is closed over
    /// it by reflection, because the type is not referenced directly here.
    /// </summary>
    void Listen(string e, string type) =>
        GetType().GetMethod("On", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(typeof(MainUiControl).Assembly.GetType("pvp." + type)).Invoke(this, new object[] { e });
    void On<A>(string e) => vp_GlobalEvent<A>.Register(e, a => m_got.Add(a));

    // The menu opens with the activities open, then the server stops answering.
    static string NoReply(string click)
    {
        Reset();
        // Keeps the unused-port address Reset chose, points at the server only for the load, then
        // puts that address back so the click's request gets no answer.
        string closed = ServerAdress.AllAddress;
        Server();
        Run(LoadMenu);
        ServerAdress.AllAddress = closed;
        return Run(click);
    }

    [Fact]
    public void LoadShowsButtonsOfOpenActivitiesOnly()
    {
        string[] buttons = { "CollectionActivityButton", "SBGift/TurnActButton", "QQButton" };
        Server();
        Run(LoadMenu);
        // Default options leave all three buttons shown; states 2, 4 and 1 hide them; with no
        // server reachable they stay hidden; qq_exchanged hides the QQ button alone.
        Assert.All(buttons, b => Assert.True(Find(b).activeSelf));
        Reset();
        GameServerOptions server = Server();
        server.m_collectState = 2;
        server.m_turnState = 4;
        server.m_qqState = 1;
        Run(LoadMenu);
        Assert.All(buttons, b => Assert.False(Find(b).activeSelf));
        Reset();
        Run(LoadMenu);
        Assert.All(buttons, b => Assert.False(Find(b).activeSelf));
        Server();
        PlayerPrefs.SetInt("qq_exchanged", 1);
        Run(LoadMenu);
        Assert.False(Find("QQButton").activeSelf);
    }

    [Fact]
    public void LoadGetsServerTimeOrOpensWithoutIt()
    {
        // Without a server the load still succeeds and the date stays MinValue; with the clock
        // set, m_serverDate keeps only the date part of the server time.
        Assert.DoesNotContain("error", Run(LoadMenu));
        Assert.Equal(DateTime.MinValue, SignInManager.m_serverDate);
        Assert.False(Find("SBGift/ValentineButton").activeSelf);
        Reset();
        Server().SetClock(new DateTime(2027, 2, 17, 12, 0, 0));
        Assert.DoesNotContain("error", Run(LoadMenu));
        Assert.Equal(new DateTime(2027, 2, 17), SignInManager.m_serverDate);
        Assert.False(Find("SBGift/ValentineButton").activeSelf);
    }

    [Fact]
    public void ValentineButtonInWindowOpensUi()
    {
        Server().SetClock(new DateTime(2027, 2, 10, 12, 0, 0));
        Run(LoadMenu, "click SBGift/ValentineButton");
        Assert.NotNull(Find("ValentineActivity(Clone)"));
    }

    [Fact]
    public void CollectionOpensPopupAtLevelTen()
    {
        Server().m_collectId = 5;
        // Level 10 passes the collection lock: the click opens the popup, raises
        // REFRESH_COLLECTION_ACT once and saves the server's id 5 as collect_act_id.
        PlayerPrefs.SetInt("unlock_level_1", 10);
        Listen(EventName.REFRESH_COLLECTION_ACT, "CollectActiveInfo");
        Run(LoadMenu, ClickCollection);
        Assert.NotNull(Find("e_CollectionActivity(Clone)"));
        Assert.Single(m_got);
        Assert.Equal(5, PlayerPrefs.GetInt("collect_act_id"));
    }

    [Fact]
    public void CollectionLevelLockStatesNoReply()
    {
        GameServerOptions server = Server();
        // With no level saved the click prints the lock message and opens nothing; a debug build
        // skips the lock. State 2 prints the not-open message and clears
        // m_collectionActivityIsOpen, state 4 the ended message, and a silent server the network
        // message.
        Assert.Contains("通关第二章开启", Run(LoadMenu, ClickCollection));
        Assert.Null(Find("e_CollectionActivity(Clone)"));
        Debug.isDebugBuild = true;
        Run(ClickCollection);
        Assert.NotNull(Find("e_CollectionActivity(Clone)"));
        server.m_collectState = 2;
        Assert.Contains("活动未开启", Run(ClickCollection));
        Assert.False(m_collectionActivityIsOpen);
        server.m_collectState = 4;
        Assert.Contains("活动已经结束", Run(ClickCollection));
        Assert.Contains("网络异常", NoReply(ClickCollection));
    }

    [Fact]
    public void TurnActNewRoundResetsItemOpensCanvas()
    {
        Server().m_turnId = 7;
        PlayerPrefs.SetInt("item_7002", 3);
        // Turn id 7 differs from the saved turn_act_id, so item_7002 is zeroed; reopening under
        // the same id keeps the count at 3.
        Run(LoadMenu, ClickTurnAct);
        Assert.Equal(7, PlayerPrefs.GetInt("turn_act_id"));
        Assert.Equal(0, PlayerPrefs.GetInt("item_7002"));
        Assert.True(Find("TurnActCanvas(Clone)").activeSelf);
        PlayerPrefs.SetInt("item_7002", 3);
        Run("call MainFunc back", ClickTurnAct);
        Assert.Equal(3, PlayerPrefs.GetInt("item_7002"));
    }

    [Fact]
    public void TurnActStatesAndNoReply()
    {
        GameServerOptions server = Server();
        Run(LoadMenu);
        // State 3 counts as not open and clears m_turnActivityIsOpen; state 4 gives the ended
        // message.
        server.m_turnState = 3;
        Assert.Contains("活动未开启", Run(ClickTurnAct));
        Assert.False(m_turnActivityIsOpen);
        server.m_turnState = 4;
        Assert.Contains("活动已经结束", Run(ClickTurnAct));
        Assert.Contains("网络异常", NoReply(ClickTurnAct));
    }

    [Fact]
    public void QQOpensBoardSavesFirstTimeCloseHidesNoReply()
    {
        GameServerOptions server = Server();
        Listen(EventName.REFRESH_QQ, "QQActiveInfo");
        // qq_time is written on the first open and left alone on a second open a day later by the
        // server clock, while each open raises REFRESH_QQ (two payloads in m_got); CLOSE_QQ then
        // hides the button.
        Run(LoadMenu, ClickQQ);
        string first = PlayerPrefs.GetString("qq_time");
        server.SetClock(DateTime.Now.AddDays(1));
        Run(ClickQQ);
        Assert.NotEmpty(first);
        Assert.Equal(first, PlayerPrefs.GetString("qq_time"));
        Assert.NotNull(Find("e_QQBoard(Clone)"));
        Assert.Equal(2, m_got.Count);
        Run("target MainUiControl CLOSE_QQ");
        Assert.False(Find("QQButton").activeSelf);
        Assert.Contains("网络异常", NoReply(ClickQQ));
    }
}
