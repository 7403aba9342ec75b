/*
 * Tests the golden mode buy board: how Refresh prices the next purchase from the saved count, and
 * what the buy and cancel buttons do to diamonds, saved counts and the deficiency flag. Open
 * writes the diamond balance and the mode's buy count to PlayerPrefs before loading the board and
 * calling Refresh, so the board reads those values. The constructor also clears the static
 * PresentModel.m_isDeficiency, which the buy tests assert on and which would otherwise carry over
 * from an earlier test.
 */
using Xunit;
using UnityEngine;

public class GoldenBuyBoardTests
{
    public GoldenBuyBoardTests()
    {
        TestScene.Reset();
        PresentModel.m_isDeficiency = false;
    }

    static string Open(string mode, int diamonds, int count)
    {
        PlayerPrefs.SetInt("diamonds", diamonds);
        PlayerPrefs.SetInt("golden_buy_count_" + mode, count);
        return TestScene.Run("load GoldenBuyBoard", "call GoldenBuyBoard Refresh " + mode);
    }

    [Fact]
    public void RefreshShowsPriceOfSavedCountCappedAtTen()
    {
        // A saved count of 3 shows a price of 30 and 2 purchases made; a count of 11 shows 100,
        // not 110, and 10 purchases.
        Open("E_Golden1", 0, 3);
        Assert.Equal("30", TestScene.Text("Canvas/NeedDiamondText"));
        Assert.Equal("(今日已购买2次)", TestScene.Text("Canvas/BuyCountText"));

        PlayerPrefs.SetInt("golden_buy_count_E_Golden3", 11);
        TestScene.Run("call GoldenBuyBoard Refresh E_Golden3");
        Assert.Equal("100", TestScene.Text("Canvas/NeedDiamondText"));
        Assert.Equal("(今日已购买10次)", TestScene.Text("Canvas/BuyCountText"));
    }

    [Fact]
    public void BuyWithExactlyEnoughDiamondsSavesAttemptAndReportsBalance()
    {
        PlayerPrefs.SetInt("golden_times_E_Golden1", 0);
        // 30 diamonds exactly meet the price for count 3, so the purchase goes through: balance 0,
        // buy count 4, one attempt granted, and a usage report of 30 spent and 0 left.
        Open("E_Golden1", 30, 3);

        string output = TestScene.Run("click Canvas/BuyButton");

        Assert.Equal(0, PlayerPrefs.GetInt("diamonds", -1));
        Assert.Equal(4, SaveManager.Instance.LoadGoldenTimesBuyCount(EN_MODETYPE.E_Golden1));
        Assert.Equal(1, SaveManager.Instance.LoadGoldenTimes(EN_MODETYPE.E_Golden1));
        Assert.Contains("report diamonds used e_Golden_1_Buy 30, left 0", output);
        Assert.False(TestScene.Find("GoldenBuyBoard").activeSelf);
        Assert.False(PresentModel.m_isDeficiency);
    }

    [Fact]
    public void BuyWithoutEnoughDiamondsOpensDiamondShop()
    {
        // 29 is one short of the price of 30, so nothing is spent or counted; the board hides, the
        // deficiency flag is set and the diamond gift popup opens after a pop report.
        Open("E_Golden2", 29, 3);

        string output = TestScene.Run("click Canvas/BuyButton");

        Assert.Contains("report pop place ITEM_golden_2Push", output);
        Assert.False(TestScene.Find("GoldenBuyBoard").activeSelf);
        Assert.True(PresentModel.m_isDeficiency);
        Assert.NotNull(TestScene.Find("e_DiamondGift(Clone)"));
        Assert.Equal(29, PlayerPrefs.GetInt("diamonds"));
        Assert.Equal(3, SaveManager.Instance.LoadGoldenTimesBuyCount(EN_MODETYPE.E_Golden2));
    }

    [Fact]
    public void CancelHidesBoardWithoutBuying()
    {
        Open("E_Golden1", 100, 3);

        // Cancel keeps all 100 diamonds and opens no diamond shop.
        TestScene.Run("click Canvas/CancelButton");

        Assert.False(TestScene.Find("GoldenBuyBoard").activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("diamonds"));
        Assert.Null(TestScene.Find("e_DiamondGift(Clone)"));
    }
}
