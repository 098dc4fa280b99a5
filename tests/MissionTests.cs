/*
 * Exercises the mission choice scene (index 2) and the level grid it builds. Tests check unlocked
 * buttons, page arrows, cleared marks, level details, stat warnings, energy spending, the refill
 * panel, the recommendation popup and level unlocking. MissionScreen passes through the gun screen
 * before the mission choice, and every grid test starts from it. Results are read from the
 * selected mission and level, from PlayerPrefs, from the loaded scene index and from objects found
 * by name or tag.
 */
using UnityEngine;
using Xunit;

public class MissionTests : Play
{
    // The gun screen first, as the player comes: it gives the gun its first play stats.
    static void MissionScreen(int mission)
    {
        Mission(1, 1);
        Load(1);
        // Mission 2 is entered with level 16. Its level buttons map to levels 16 and up, so
        // Level_3 gives 3 + 15 = 18.
        Mission(1, mission == 1 ? 1 : 16);
        Load(2);
        Click("Mission_" + mission, "MissionClicked");
    }

    // A count of 16 is stored once level 15 is cleared.
    [Theory]
    [InlineData(3)]
    [InlineData(16)]
    public void LevelGridOpensTheCityEnablesUnlockedLevelsAndPagesOneToThree(int unlocked)
    {
        PlayerPrefs.SetInt("unlockedLevelsOfMission1", unlocked);
        MissionScreen(1);
        LevelsUIController city = Find<LevelsUIController>("City_1");
        // Button i is expected to be enabled exactly when i < unlocked. So 3 enables buttons 0 to
        // 2, and 16 enables all 15.
        for (int i = 0; i < 15; i++) Assert.Equal(i < unlocked, city.LevelBtnArray[i].transform.parent.GetComponent<BoxCollider>().enabled);
        // Left from the first page stays on page 1. Three right clicks go 2, 3, then stay at 3, so
        // paging stops at 3 rather than wrapping.
        Click("MissionSelection", "LeftArrowClicked");
        Assert.True(city.mission_1_panel_1.activeInHierarchy);
        for (int i = 0; i < 3; i++) Click("MissionSelection", "RightArrowClicked");
        Assert.True(city.mission_1_panel_3.activeInHierarchy);
        Assert.False(city.mission_1_panel_2.activeInHierarchy);
        Click("MissionSelection", "BackBtnClicked");
        // Comparing the component with null checks that Back destroyed the grid, through the
        // engine's overloaded equality.
        Assert.True(city == null);
        Assert.Equal("MissionSelection", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void TheMissionChoiceShowsTheEnergyThenSelectsTheMissionAndBuildsItsGrid(int mission)
    {
        PlayerPrefs.SetInt("Energy", 3);
        Load(2);
        // The energy label is checked through its printed line, not through a found object.
        Assert.True(Said("[label Energy_Lbl] 3"));
        Click("Mission_" + mission, "MissionClicked");
        Assert.Equal(mission, MissionController.Instance.selectedMission);
        Assert.NotNull(GameObject.Find("City_" + mission));
        Assert.Null(GameObject.Find("MissionChoice"));
    }

    [Fact]
    public void MostWantedGridMarksClearedLevels()
    {
        // Key random_level_2 marks completed_sprite[2] and not [1], so the key's number is used as
        // the sprite index.
        PlayerPrefs.SetInt("random_level_2", 1);
        MissionScreen(2);
        LevelsUIController city = Find<LevelsUIController>("City_2");
        Assert.True(city.completed_sprite[2].activeInHierarchy);
        Assert.False(city.completed_sprite[1].activeInHierarchy);
        Press(KeyCode.Escape);
        Assert.True(city == null);
    }

    [Fact]
    public void LevelClickShowsTheLevelAndFlagsEachStatBelowItsNeed()
    {
        MissionScreen(1);
        // Level 4 meets its zoom need and falls short on stability. That short stat sets the
        // exclamation icon and raises check_warning.
        Click("Level_4", "LevelClicked");
        Assert.Equal(4, MissionController.Instance.selectedLevel);
        Assert.Equal("Level 4: Harbour", Find<UILabel>("Level_Heading_Lbl").text);
        Assert.Equal("180", Find<UILabel>("RewardCoins").text);
        Assert.Equal(1f, Find<UIPanel>("LevelsDescription_Panel").alpha);
        Assert.Equal("check_icon", Find<UISprite>("Zoom_CheckBox").spriteName);
        Assert.Equal("exclamation_icon", Find<UISprite>("Stability_CheckBox").spriteName);
        Assert.True(GameObject.Find("Pressed_4").activeInHierarchy);
        Assert.True(LevelClick.check_warning);

        // Choosing another level removes the Warning object and the previous Pressed_4 highlight.
        Click("Level_1", "LevelClicked");
        Assert.Equal("check_icon", Find<UISprite>("ClipSize_CheckBox").spriteName);
        Assert.Null(GameObject.Find("Warning"));
        Assert.Null(GameObject.Find("Pressed_4"));
    }

    [Fact]
    public void MostWantedLevelClickAddsFifteenAndHidesTheRecommendationPanel()
    {
        MissionScreen(2);
        Click("Level_3", "LevelClicked");
        Assert.Equal(18, MissionController.Instance.selectedLevel);
        Assert.Equal("375", Find<UILabel>("RewardCoins").text);
        Assert.True(GameObject.Find("Pressed_3").activeInHierarchy);
        // In mission 2 no object carries the RecomPanel tag after a level click.
        Assert.Null(GameObject.FindGameObjectWithTag("RecomPanel"));
    }

    [Theory]
    [InlineData(1, "Level_2", 5)]
    [InlineData(2, "Level_3", 21)]
    public void NextSpendsOneEnergyAndLoadsTheLevel(int mission, string button, int scene)
    {
        // Two unlocked levels make Level_2 playable in mission 1. The loaded scene is the selected
        // level plus three: 2 gives 5, and 18 gives 21.
        PlayerPrefs.SetInt("unlockedLevelsOfMission1", 2);
        MissionScreen(mission);
        Click(button, "LevelClicked");
        Click("MissionSelection", "NextBtnClicked");
        Assert.Equal(scene, Application.loadedLevel);
        // Energy starts at 5 after the reset, so one play leaves 4.
        Assert.Equal(4, EnergyHandler.GetEnergy());
    }

    [Fact]
    public void NextWithoutEnergyOpensTheRefillPanel()
    {
        MissionScreen(1);
        // Energy is emptied after the grid loads. Next then opens the refill panel under
        // MissionSelection and stays on scene 2.
        PlayerPrefs.SetInt("Energy", 0);
        Click("Level_1", "LevelClicked");
        Click("MissionSelection", "NextBtnClicked");
        Assert.Equal("MissionSelection", GameObject.Find("EnergyRefill_Panel(Clone)").transform.parent.name);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void NextWithAWarningOpensTheRecommendationPopupAndContinuingLoadsTheLevel()
    {
        MissionScreen(1);
        // Level 5 raises both the zoom and pointer warnings, so Next opens the popup without
        // spending energy. Continuing spends one and loads scene 5 + 3 = 8.
        Click("Level_5", "LevelClicked");
        Click("MissionSelection", "NextBtnClicked");
        Assert.NotNull(GameObject.Find("RecommendationPopup"));
        Assert.True(RecommendationUIController.is_zoom_WarningAlert && RecommendationUIController.isPointerWarningShow);
        Assert.Equal(5, EnergyHandler.GetEnergy());
        Click("MissionSelection", "loadLevelAfterRecomPop");
        Assert.Equal(8, Application.loadedLevel);
        Assert.Equal(4, EnergyHandler.GetEnergy());
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(15, 16)]
    public void TestingUnlocksTheNextLevelAndReturnsToTheGrid(int unlocked, int after)
    {
        Mission(1, 1);
        PlayerPrefs.SetInt("unlockedLevelsOfMission1", unlocked);
        // The Test component is built on its own, without loading a scene. Testing raises the
        // stored count by one (1 to 2, 15 to 16) and then loads MissionSelection.
        Host.Build(() => new GameObject("Test").AddComponent<Test>());
        Click("Test", "Testing");
        Assert.Equal(after, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
        Assert.Equal("MissionSelection", Application.loadedLevelName);
    }
}
