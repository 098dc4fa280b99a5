/*
 * Loads the gun selection scene for a chosen level and set of recommendation warnings, then checks
 * which guns, zoom labels, pointers, highlighters and back buttons it shows. Screen sets the
 * static warning flags before Load(1) so they are in place when the scene loads. Buttons are then
 * reached by sending controller method names as messages.
 */
using UnityEngine;
using Xunit;

public class GunScreenTests : Play
{
    static GunSelectionUIController Screen(int level, bool zoom, bool stability, bool clipSize)
    {
        Mission(1, level);
        RecommendationUIController.is_zoom_WarningAlert = zoom;
        RecommendationUIController.is_stability_WarningAlert = stability;
        RecommendationUIController.is_clipsize_WarningAlert = clipSize;
        // When no stat is flagged, the pointer flag is false and neither pointer is expected.
        RecommendationUIController.isPointerWarningShow = zoom || stability || clipSize;
        Load(1);
        return Find<GunSelectionUIController>("GunSelection");
    }

    /// <summary>
    /// The saved SelectedGun key is expected to select gun index 2 with its clone, show zoom 93 and
    /// run the bottom bar tween forward.
    /// </summary>
    [Fact]
    public void GunScreenShowsTheSavedGunAndSlidesTheBarIn()
    {
        PlayerPrefs.SetString("SelectedGun", "Gun2");
        Mission(1, 1);
        Load(1);
        Assert.Equal(2, WeaponsController.Instance.GetGunIndex());
        Assert.NotNull(GameObject.Find("Gun2(Clone)"));
        Assert.Equal("93", Find<UILabel>("Zoom_Lbl").text);
        Assert.True(Find<TweenPosition>("BottomBarGunSelection").forward);
    }

    // The gun pointer wins when any flagged stat is out of reach of the current gun fully upgraded.
    [Theory]
    [InlineData(true, true, true, false)]
    [InlineData(true, false, false, true)]
    [InlineData(false, false, false, false)]
    public void RecommendationPointerPrefersTheGunOverTheUpgrade(bool zoom, bool stability, bool gunPointer, bool upgradePointer)
    {
        GunSelectionUIController screen = Screen(9, zoom, stability, false);
        Assert.Equal(gunPointer, screen.gunGlowPointer.activeInHierarchy);
        Assert.Equal(upgradePointer, screen.upgradeGlowPointer.activeInHierarchy);
    }

    /// <summary>
    /// Previewing Gun3 changes the zoom label to 124. Leaving the arsenal is expected to remove
    /// that clone and return to gun 0 with zoom 31.
    /// </summary>
    [Fact]
    public void ArsenalLightsTheFirstBetterGunAndLeavingItRevertsAnUnboughtGun()
    {
        GunSelectionUIController screen = Screen(9, true, true, false);
        Click("GunSelection", "ArsenalBtnClicked");
        Assert.True(screen.guns_highlighter[1].activeInHierarchy);
        Assert.False(screen.gunGlowPointer.activeInHierarchy);
        Assert.True(screen.backBtnArsesal.activeInHierarchy);
        Assert.True(Find<TweenPosition>("BottomBarArsenal").forward);

        Find<ArsenalTypeController>("BottomBarArsenal").InitializeGun("Gun3");
        Assert.Equal("124", Find<UILabel>("Zoom_Lbl").text);
        Click("GunSelection", "BackBtnArsenalClicked");
        Assert.Null(GameObject.Find("Gun3(Clone)"));
        Assert.Equal(0, WeaponsController.Instance.GetGunIndex());
        Assert.Equal("31", Find<UILabel>("Zoom_Lbl").text);
        Assert.True(screen.backBtnGunSelection.activeInHierarchy);
        Assert.False(screen.backBtnArsesal.activeInHierarchy);
    }

    // Later searches start from the gun an earlier one found, else from the gun after the current one.
    [Theory]
    [InlineData(9, false, true, false, 1)]
    [InlineData(15, true, false, true, 2)]
    public void ArsenalHighlightSearchesFromTheGunAfterTheCurrentOne(int level, bool zoom, bool stability, bool clipSize, int lit)
    {
        GunSelectionUIController screen = Screen(level, zoom, stability, clipSize);
        screen.high_light_recommended_gun();
        // Exactly one of the four highlighters is lit, at index lit.
        for (int i = 0; i < 4; i++) Assert.Equal(i == lit, screen.guns_highlighter[i].activeInHierarchy);
    }

    /// <summary>
    /// With all stats flagged, exactly one upgrade highlighter lights: level 9 lights 1, level 4
    /// lights 2 and level 3 lights 3. Leaving the upgrades hides the zoom foreground and the
    /// upgrade button.
    /// </summary>
    [Theory]
    [InlineData(9, 1)]
    [InlineData(4, 2)]
    [InlineData(3, 3)]
    public void UpgradeBarLightsTheFirstStatBelowTheLevelsNeed(int level, int lit)
    {
        GunSelectionUIController screen = Screen(level, true, true, true);
        Click("GunSelection", "UpgradeBtnClicked");
        for (int i = 0; i < 4; i++) Assert.Equal(i == lit, screen.upgrades_highlighter[i].activeInHierarchy);
        Assert.False(screen.upgradeGlowPointer.activeInHierarchy);

        Click("GunSelection", "BackBtnUpgradeClicked");
        Assert.False(GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>().zoomForeGroundBG.activeInHierarchy);
        Assert.False(screen.GunUpgradeBtn.activeInHierarchy);
        Assert.True(screen.backBtnGunSelection.activeInHierarchy);
    }

    [Fact]
    public void GunScreenButtonsLoadMissionsAndMenuAndAskForAchievements()
    {
        Mission(1, 1);
        Load(1);
        Click("GunSelection", "acheivment_Click");
        Assert.True(Said("[play games] achievements board opens"));
        Click("GunSelection", "MissionBtnClicked");
        Assert.Equal("MissionSelection", Application.loadedLevelName);
        // The scene is reloaded so Escape is pressed on the gun screen rather than the mission
        // screen.
        Load(1);
        Press(KeyCode.Escape);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    /// <summary>
    /// A reading is value and cost joined by a dash. Zoom at index 2 reads 93-200 and stat 3 reads
    /// 5-0. Setting gun1's zoom to 62 is expected to leave gun1 at index 0 and gun0 reading 31.
    /// </summary>
    [Fact]
    public void GunStatReadingIsValueAndCostAtTheUpgradeIndexKeptPerGunName()
    {
        Mission(1, 1);
        Load(1);
        GunsModel gun0 = WeaponsController.Instance.GetGunModel();
        GunsModel gun1 = WeaponsController.Instance.GunModelArray[1].GetComponent<GunsModel>();
        gun0.SetZoomIndex(2);
        gun0.SplitGunStatsValue(0);
        Assert.Equal("93-200", gun0.GetGunArrayReadValues());
        gun0.SplitGunStatsValue(3);
        Assert.Equal("5-0", gun0.GetGunArrayReadValues());
        gun1.SetGunZoom(62);
        Assert.Equal(0, gun1.GetZoomIndex());
        Assert.Equal(31, gun0.GetGunZoom());
    }
}
