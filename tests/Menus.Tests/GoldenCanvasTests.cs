using Xunit;
using UnityEngine;

public class GoldenCanvasTests
{
    public GoldenCanvasTests()
    {
        TestScene.Reset();
    }

    [Fact]
    public void SavedLevelsUnlockGoldModeButNotBlastMode()
    {
        PlayerPrefs.SetInt("hero_level", 3);
        PlayerPrefs.SetInt("unlock_level_1", 10);

        TestScene.Run("load GoldenCanvas");

        Assert.True(TestScene.Interactable("Root/GoldButton"));
        Assert.Equal("剩余挑战次数：1", TestScene.Text("Root/GoldButton/Text"));
        Assert.False(TestScene.Interactable("Root/BlastButton"));
        Assert.True(TestScene.Find("Root/BlastButton/Lock").activeSelf);
    }
}
