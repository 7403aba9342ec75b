/*
 * Drives the main menu through TestScene's command runner and checks what the scene shows
 * afterwards: sprite names, label texts and which objects are active. Each test starts from the
 * save and scene cleared by the constructor, sets PlayerPrefs or static flags before loading
 * MainUiControl, then issues calls, clicks, sends and back-key targets in order, since later
 * commands act on panels opened by earlier ones. Dispose puts Debug.isDebugBuild back to false and
 * FunctionSwitch.m_isGuide back to true, because tests flip both and all tests share one process
 * with parallel runs disabled.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;
using static TestScene;

public class MainMenuTests : System.IDisposable
{
    public MainMenuTests()
    {
        TestScene.Reset();
    }

    public void Dispose()
    {
        Debug.isDebugBuild = false;
        FunctionSwitch.m_isGuide = true;
    }

    static string Sprite(string p) => TestScene.Find(p).GetComponent<Image>().sprite.name;
    static string TextOf(string p) => TestScene.Text(p);
    static string Run(params string[] c) => TestScene.Run(c);
    /// <summary>
    /// Call prefixes a MainUiControl method name, so Call("GoHelp") runs the line "call
    /// MainUiControl GoHelp".
    /// </summary>
    static string Call(string m) => Run("call MainUiControl " + m);
    static string Load() => Run("load MainUiControl");

    [Fact]
    public void OpensOnEmptyAndSavedGame()
    {
        Assert.DoesNotContain("error", Load());
        Assert.Equal("1.3.0", TextOf("VersionText"));
        Assert.Equal("HonorShop_light", Sprite("PanelBtm/Imagefuc7"));
        Assert.True(On("NewYearGift") && On("DroneButton/uac_101(Clone)"));
        Assert.False(On("missionNewMess") || On("ServerText"));

        // Second pass on a new save with a drone id, a uid and a debug build: the drone button
        // clone follows the saved id (102 instead of the default 101), the server text appears and
        // the uid label reads "UID: 4242".
        TestScene.Reset();
        PlayerPrefs.SetInt("drone", 102);
        PlayerPrefs.SetInt("uid", 4242);
        Debug.isDebugBuild = true;
        Assert.DoesNotContain("error", Load());
        Assert.True(On("DroneButton/uac_102(Clone)") && On("ServerText"));
        Assert.Equal("UID: 4242", TextOf("UIDText"));
    }

    [Fact]
    public void SettingsPanelsOpenAndClose()
    {
        PlayerPrefs.SetInt("uid", 7);
        Load();
        Call("GoSetting");
        Assert.True(On("SettingPanel"));
        Call("GoHelp");
        // Opening help keeps the uid key while this is not a debug build; the last block shows the
        // same call deleting it once Debug.isDebugBuild is true.
        Assert.True(On("HelpPanel") && !On("SettingPanel") && PlayerPrefs.HasKey("uid"));
        Call("BackSetting");
        Call("GoAbout");
        Assert.True(On("AboutPanel") && !On("HelpPanel"));
        // The update-info panel is switched on by hand so BackUpdateInfo has something to close.
        TestScene.Find("UpdateInfoPanel").SetActive(true);
        Call("BackUpdateInfo");
        Assert.False(On("UpdateInfoPanel"));
        Call("BackSetting");
        Call("BackTitle");
        Assert.False(On("SettingPanel") || On("AboutPanel"));
        Call("GoCdKey");
        Assert.NotNull(TestScene.Find("CdKeyBoard(Clone)"));

        Debug.isDebugBuild = true;
        Call("GoHelp");
        Assert.False(PlayerPrefs.HasKey("uid"));
    }

    [Fact]
    public void MoreGameOpensChannelPage()
    {
        Load();
        Assert.Contains("more games page", Call("MoreGame"));
    }

    [Fact]
    public void BackClosesPanelsElseOpensSettings()
    {
        Load();
        // Each back press closes only the top-most open thing: first the detail panel, then the
        // character buy panel; with nothing open it opens settings instead.
        const string back = "target MainUiControl MAINMENUBACKFROMMAIN";
        Call("ShowPlayerDetail");
        Run(back);
        Assert.True(!On("PanelInfo") && On("PlayerDetailButton") && !On("SettingPanel"));
        Run("click CharacterSwitchButton", back);
        Assert.True(!On("CharacterBuy") && On("CharacterSwitchButton") && !On("SettingPanel"));
        Run("click DroneButton", back);
        // After the drone button, MainUiControl is hidden and the back press leaves settings
        // closed; once MainFunc back is called, the drone canvas is gone and the next back press
        // opens settings.
        Assert.False(On("MainUiControl") || On("SettingPanel"));
        Run("call MainFunc back", back);
        Assert.True(!On("DroneCanvas(Clone)") && On("SettingPanel"));
    }

    [Fact]
    public void ShowPlayerDetailSlidesAndFillsInfo()
    {
        PlayerPrefs.SetInt("hero_level", 4);
        Load();
        Call("ShowPlayerDetail");
        // Opening the detail view moves the weapon panel to x = -600 and swaps the bottom bar for
        // the info panel.
        Assert.Equal(-600, ((RectTransform)TestScene.Find("PanelWeapon").transform).anchoredPosition3D.x);
        Assert.True(On("PanelInfo") && !On("PanelBtm") && !On("PlayerDetailButton"));
        Assert.Equal("4", TextOf("PanelInfo/LevelText"));
    }

    [Fact]
    public void CharacterSwitchNeedsOwnedFemale()
    {
        Load();
        // Without have_role_2 in the save, the switch button opens the buy panel for the second
        // character instead of switching.
        Run("click CharacterSwitchButton");
        Assert.True(On("CharacterBuy") && !On("PanelBtm"));
        Assert.Equal("莉娜", TextOf("infoTitle"));
        Assert.Equal("来自特种部队的女狙击手暴击率+5%", TextOf("InfoText") + TextOf("AttributeText"));

        // With role 2 owned, each click toggles the saved role between 2 and 1 and swaps the
        // button icon between female and male.
        TestScene.Reset();
        PlayerPrefs.SetInt("have_role_2", 1);
        Load();
        Run("click CharacterSwitchButton");
        Assert.Equal(2, PlayerPrefs.GetInt("role"));
        Assert.True(On("ef_ui_long") && !On("ef_ui_lang"));
        Assert.Equal("main_femaleIcon", Sprite("CharacterSwitchButton/Icon"));
        Run("click CharacterSwitchButton");
        Assert.Equal(1, PlayerPrefs.GetInt("role"));
        Assert.Equal("main_maleIcon", Sprite("CharacterSwitchButton/Icon"));
    }

    [Fact]
    public void DroneButtonOpensDroneMenu()
    {
        Load();
        string guide = null;
        // Captures the guide event the drone button raises, joined as "name arg".
        vp_GlobalEvent<string, string>.Register("GuideSystemEventName", (a, b) => guide = a + " " + b);
        Run("click DroneButton");
        Assert.NotNull(TestScene.Find("DroneCanvas(Clone)"));
        Assert.Equal("ClickButton DroneButton", guide);
    }

    [Fact]
    public void GuideFingerAndBackButton()
    {
        Load();
        Run("send UPDATE_BACK_HAND true", "click PanelPresent/NewPlayerGift");
        Assert.True(On("backHand") && On("NewPlayerGiftPanel") && On("modeHand"));
        Call("ShowPlayerDetail");
        // CHANGEBUTTONTOBACK picks the back button sprite: 7 and 0 give index 4, while 1 closes
        // the detail panel, shows the bottom bar and gives index 5.
        Run("send CHANGEBUTTONTOBACK 7");
        Assert.True(On("PanelInfo") && Sprite("BackBtnImage") == "m_sprite[4]");
        Run("send CHANGEBUTTONTOBACK 1");
        Assert.True(!On("PanelInfo") && On("PanelBtm") && Sprite("BackBtnImage") == "m_sprite[5]");
        Run("send CHANGEBUTTONTOBACK 0");
        Assert.Equal("m_sprite[4]", Sprite("BackBtnImage"));

        // SET_HAND shows the mode hand only when every condition holds: guide mode on,
        // unlock_level_1 at 5 (6 keeps it hidden) and no guide_step key; each block breaks one
        // condition.
        FunctionSwitch.m_isGuide = false;
        Run("send SET_HAND false", "send SET_HAND true");
        Assert.False(On("modeHand"));
        FunctionSwitch.m_isGuide = true;
        PlayerPrefs.SetInt("unlock_level_1", 6);
        Run("send SET_HAND true");
        Assert.False(On("modeHand"));
        PlayerPrefs.SetInt("unlock_level_1", 5);
        PlayerPrefs.SetInt("guide_step", 2);
        Run("send SET_HAND true");
        Assert.False(On("modeHand"));
        PlayerPrefs.DeleteKey("guide_step");
        Run("send SET_HAND true");
        Assert.True(On("modeHand"));
    }
}
