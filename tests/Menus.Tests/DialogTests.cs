/*
 * Drives two dialog prefabs, a commit dialog and a background UI through TestScene script
 * commands, then checks the scene objects and events they leave behind. The constructor runs
 * TestScene.Reset, and xUnit builds a new instance for every test method, so each test starts from
 * a reset scene. The confirm and background tests register or send vp_GlobalEvent events. The
 * commit test starts TestScene.Server part way through, so the same dialog is tried first without
 * a server and then with one.
 */
using Xunit;
using UnityEngine;

public class DialogTests
{
    public DialogTests()
    {
        TestScene.Reset();
    }

    [Fact]
    public void ConfirmSendsIdBeforeClosingAndCancelOnlyCloses()
    {
        string sent = "";
        // The listener appends the id, then + if the board can still be found or - if not, so 7+
        // shows that the id is sent before the board is removed.
        vp_GlobalEvent<int>.Register(EventName.CUSTOM_CONFIRM, id => sent += id + (TestScene.Find("CustomConfirmBoard") ? "+" : "-"));

        TestScene.Run("load CustomConfirmBoard", "call CustomConfirmBoard GetData \"Buy it?\" 7");
        Assert.Equal("Buy it?", TestScene.Text("CurUi/PanelBg/shopSuccess/buySuccessText"));
        TestScene.Run("click Comfrim");
        Assert.Equal("7+", sent);
        Assert.Null(TestScene.Find("CustomConfirmBoard"));

        // Cancel must send nothing: sent stays 7+, and the second board, with id 8, is still
        // removed.
        TestScene.Run("load CustomConfirmBoard", "call CustomConfirmBoard GetData Again 8", "click Cancel");
        Assert.Equal("7+", sent);
        Assert.Null(TestScene.Find("CustomConfirmBoard"));
    }

    [Fact]
    public void ExchangeNoticeCloseAndConfirmDestroyTheDialog()
    {
        foreach (string button in new[] { "CloseButton", "ConfirmButton" })
        {
            TestScene.Run("load ExchangeNoticeBoard Dialog", "click " + button);
            Assert.Null(TestScene.Find("Dialog"));
        }
    }

    [Fact]
    public void CommitSendsSavedMarchScoreAndClosesEvenOffline()
    {
        PlayerPrefs.SetInt("march_score", 4321);
        // With no server started yet, the commit reports a failure, but the dialog is still
        // closed.
        Assert.Contains("commit failed", TestScene.Run("load CommitScore Dialog", "call CommitScore Commit"));
        Assert.Null(TestScene.Find("Dialog"));

        TestScene.Server();
        // The count is taken here, so only the one score added by the next commit is checked,
        // whatever the list held before.
        int count = TestScene.MarchScores.Count;

        TestScene.Run("load CommitScore Dialog", "call CommitScore Commit");
        Assert.Equal(count + 1, TestScene.MarchScores.Count);
        Assert.Equal(4321, TestScene.MarchScores[count]);
        Assert.Null(TestScene.Find("Dialog"));

        // Close leaves the list at count plus one, so it commits nothing.
        TestScene.Run("load CommitScore Dialog", "call CommitScore Close");
        Assert.Equal(count + 1, TestScene.MarchScores.Count);
        Assert.Null(TestScene.Find("Dialog"));
    }

    [Fact]
    public void BackgroundEventsShowAndHideEvenWhileInactiveUntilDestroyed()
    {
        TestScene.Run("load Background3DUI", "send HIDEBACKGROUND_3D");
        Assert.False(TestScene.Find("PanelBg").activeSelf);
        Assert.False(TestScene.Find("playerPanel").activeSelf);
        TestScene.Run("send SHOWBACKGROUND_3D");
        Assert.True(TestScene.Find("PanelBg").activeSelf);
        Assert.True(TestScene.Find("playerPanel").activeSelf);

        // The second half checks that the events still reach the UI after it is deactivated, and
        // that destroying it drops its listeners, which the send then reports as 0.
        GameObject ui = TestScene.Find("Background3DUI");
        ui.SetActive(false);
        TestScene.Run("send HIDEBACKGROUND_3D");
        Assert.False(TestScene.Find("PanelBg").activeSelf);
        Assert.False(TestScene.Find("playerPanel").activeSelf);

        Object.Destroy(ui);
        Assert.Contains("(0 listeners)", TestScene.Run("send SHOWBACKGROUND_3D"));
    }
}
