/*
 * Tests the golden mode menu: which mode buttons the saved hero and unlock levels open, how many
 * attempts each button shows, and what clicking a mode does. A mode with attempts left saves
 * today's enter time, sets GlobalLevelData and loads the loading level. An empty mode asks the
 * server instead. That gives a net error with no server, a clock warning when the server's date
 * differs, the buy board on the same day and a fresh attempt on a new day. Empty sets a mode to
 * zero attempts with a chosen enter time. A null Application.loadedLevelName shows that no level
 * was loaded.
 */
using Xunit;
using UnityEngine;
using System;

public class GoldenCanvasTests
{
    public GoldenCanvasTests()
    {
        TestScene.Reset();
    }

    [Fact]
    public void SavedLevelsUnlockGoldModeButNotBlastMode()
    {
        // Hero level 3 with unlock level 10 opens the gold mode, which shows one attempt, while
        // the blast mode stays locked.
        PlayerPrefs.SetInt("hero_level", 3);
        PlayerPrefs.SetInt("unlock_level_1", 10);

        TestScene.Run("load GoldenCanvas");

        Assert.True(TestScene.Interactable("Root/GoldButton"));
        Assert.Equal("剩余挑战次数：1", TestScene.Text("Root/GoldButton/Text"));
        Assert.False(TestScene.Interactable("Root/BlastButton"));
        Assert.True(TestScene.Find("Root/BlastButton/Lock").activeSelf);
    }

    static void Empty(string mode, DateTime entered)
    {
        PlayerPrefs.SetInt("golden_times_" + mode, 0);
        // The enter time is written with DateTime.ToString, so it uses the current culture's
        // format.
        PlayerPrefs.SetString("golden_enter_time_" + mode, entered.ToString());
    }

    [Fact]
    public void ModesShowAttemptsAndRefreshOnDataChangeAndFocus()
    {
        PlayerPrefs.SetInt("unlock_level_1", 10);
        Empty("E_Golden1", DateTime.Now);
        Empty("E_Golden2", DateTime.Now.AddDays(-1));

        TestScene.Run("load GoldenCanvas");
        Assert.Equal("剩余挑战次数：0", TestScene.Text("Root/GoldButton/Text"));
        Assert.False(TestScene.Interactable("Root/CrackButton"));
        Assert.False(TestScene.Find("Root/CrackButton/Text").activeSelf);

        // Raising the hero level to 5 and sending PLAYERDATACHANGE unlocks the crack button
        // without reloading the canvas, and the button then shows one attempt.
        PlayerPrefs.SetInt("hero_level", 5);
        TestScene.Run("send PLAYERDATACHANGE");
        Assert.True(TestScene.Interactable("Root/CrackButton"));
        Assert.False(TestScene.Find("Root/CrackButton/Lock").activeSelf);
        Assert.Equal("剩余挑战次数：1", TestScene.Text("Root/CrackButton/Text"));
        Assert.True(TestScene.Find("Root/CrackButton/Text").activeSelf);

        // A higher unlock level is picked up by a focus alone.
        PlayerPrefs.SetInt("unlock_level_1", 15);
        TestScene.Run("focus");
        Assert.True(TestScene.Interactable("Root/ZombieButton"));
    }

    [Fact]
    public void ModeWithAttemptsLoadsBattleUnlessLocked()
    {
        PlayerPrefs.SetInt("unlock_level_1", 5);
        // The scroll level count is set to 7 so the later click can be seen to reset it to 0.
        GlobalLevelData.Instance.SetScrollLevelCount(7);
        // Only an earlier-day enter time is set for the gold mode, not its attempts, and the gold
        // click then goes straight to the battle once it is no longer blocked.
        PlayerPrefs.SetString("golden_enter_time_E_Golden1", "2020-01-01 08:00:00");
        // lock_state_2 at -1 blocks the gold click: no level loads until the key is deleted.
        PlayerPrefs.SetInt("lock_state_2", -1);

        string output = TestScene.Run("load GoldenCanvas", "click Root/BlastButton", "click Root/GoldButton");
        Assert.Contains("ignored Root/BlastButton", output);
        Assert.Null(Application.loadedLevelName);

        PlayerPrefs.DeleteKey("lock_state_2");
        output = TestScene.Run("click Root/GoldButton");
        // The successful click stamps today's enter time, sets the mode type and resets the scroll
        // level count before loading.
        Assert.Equal(DateTime.Today, SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden1).Date);
        Assert.Equal(EN_MODETYPE.E_Golden1, GlobalLevelData.Instance.m_modeType);
        Assert.Equal(0, GlobalLevelData.Instance.m_scrollLevelCount);
        Assert.Contains("play effect UI_button", output);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void EmptyModeWithoutReplyOrWithWrongClockIsRefused()
    {
        PlayerPrefs.SetInt("unlock_level_1", 5);
        Empty("E_Golden1", DateTime.Now);
        // Without a server, clicking the empty mode shows the net error popup.
        TestScene.Run("load GoldenCanvas", "click Root/GoldButton");
        Assert.NotNull(TestScene.Find("e_NetError(Clone)"));

        DateTime tomorrow = DateTime.Now.AddDays(1);
        // With the server clock a day ahead, the click shows the out-of-sync warning, saves
        // tomorrow's date as the enter time and loads nothing.
        TestScene.Server().SetClock(tomorrow);
        TestScene.Run("click Root/GoldButton");
        Assert.StartsWith("本地时间和服务器时间不同步", TestScene.Text("e_CustomDialog(Clone)/Text"));
        Assert.Equal(tomorrow.Date, SaveManager.Instance.LoadGoldenTimesEnterTime(EN_MODETYPE.E_Golden1).Date);
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void EmptyModeOpensBuyBoardTodayAndResetsOnNewServerDay()
    {
        PlayerPrefs.SetInt("unlock_level_1", 5);
        Empty("E_Golden1", DateTime.Now);
        Empty("E_Golden2", DateTime.Now);
        TestScene.Server();
        // The server and local clocks agree and both modes are empty today, so the click opens the
        // buy board.
        TestScene.Run("load GoldenCanvas", "click Root/GoldButton");
        GameObject board = TestScene.Find("GoldenBuyBoard(Clone)");
        board.SetActive(false);
        // A second click reactivates the hidden board instead of creating another.
        TestScene.Run("click Root/GoldButton");
        Assert.True(board.activeSelf);
        Assert.Same(board, TestScene.Find("GoldenBuyBoard(Clone)"));
        Assert.Null(Application.loadedLevelName);

        // Moving the gold mode's enter time to yesterday makes this click a new server day: it
        // loads the battle, and E_Golden2, also emptied today, gets one attempt again.
        Empty("E_Golden1", DateTime.Now.AddDays(-1));
        TestScene.Run("click Root/GoldButton");
        Assert.Equal(1, SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden2));
        Assert.Equal(EN_MODETYPE.E_Golden1, GlobalLevelData.Instance.m_modeType);
        Assert.Equal("loading", Application.loadedLevelName);
    }

    [Fact]
    public void BackEventReturnsToMainMenu()
    {
        // MainFunc's static menu fields are set by hand, and the back event targeted at the canvas
        // hides the current menu and shows the main one.
        MainFunc.m_mainMenu = new GameObject("MainMenu");
        MainFunc.m_mainMenu.SetActive(false);
        TestScene.Run("load GoldenCanvas");
        MainFunc.m_currentMenu = TestScene.Find("GoldenCanvas");

        TestScene.Run("target GoldenCanvas MAINMENUBACK");
        Assert.False(TestScene.Find("GoldenCanvas").activeSelf);
        Assert.True(MainFunc.m_mainMenu.activeSelf);
    }
}
