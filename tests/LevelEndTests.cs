/*
 * Plays out the level-clear, game-over and pause panels and checks coins, unlocked counts, energy,
 * achievements, analytics hits, time scale and the scene loaded after each button. Clear sets the
 * mission, level and unlocked count, loads the level's scene and then builds the clear panel.
 * Energy is written to PlayerPrefs before the click that spends it.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Play
{
    static LevelClearClicks Clear(int mission, int level, int scene, int unlocked)
    {
        Mission(mission, level);
        PlayerPrefs.SetInt("unlockedLevelsOfMission" + mission, unlocked);
        Load(scene);
        return ClearPanel();
    }

    static LevelClearClicks ClearPanel()
    {
        // Three head shots are set before the panel is built so every payout includes them.
        BasicScoreHandler.Instance.headShoot = 3;
        return Panel<LevelClearClicks>("levelClearPanel", (c, panel) =>
        {
            c.missionReward = Scenes.Label("MissionReward", panel);
            c.headShoots = Scenes.Label("HeadShoots", panel);
            c.totalScore = Scenes.Label("TotalScore", panel);
            c.message = Scenes.Label("Message", panel);
        });
    }

    static PauseClick Pause()
    {
        return Panel<PauseClick>("pausePanel", (c, panel) =>
        {
            c.pausetitle = Scenes.Label("PauseTitle", panel);
            c.pausetip = Scenes.Label("PauseTip", panel);
        });
    }

    /// <summary>
    /// Level 1 with one level unlocked is a first clear: it shows and pays 123, raises the unlocked
    /// count to 2 and resets head shots to 0.
    /// </summary>
    [Fact]
    public void FirstClearPaysFirstAttemptAndHeadshotsAndUnlocksTheNextLevel()
    {
        LevelClearClicks clear = Clear(1, 1, 4, 1);
        Assert.Equal("123", clear.totalScore.text);
        Assert.Equal(123, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(2, MissionController.Instance.GetTotalLevelsUnlockedOfSelectedMission());
        Assert.Equal(0, BasicScoreHandler.Instance.headShoot);
        Assert.Contains("event LevelStatus/ Clear/1", Find<GoogleAnalyticsV3>("Analytics").hits);
    }

    // A replay pays normal_score, mission 2 pays most_wanted_score and marks the level, a level past
    // the unlocked count pays nothing.
    [Theory]
    [InlineData(1, 1, 4, 3, 63, 3)]
    [InlineData(2, 18, 21, 1, 378, 1)]
    [InlineData(1, 5, 8, 3, 0, 3)]
    public void ClearPaysByMissionAndByReplay(int mission, int level, int scene, int unlocked, int coins, int unlockedAfter)
    {
        Clear(mission, level, scene, unlocked);
        Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(unlockedAfter, MissionController.Instance.GetTotalLevelsUnlockedOfSelectedMission());
        Assert.Equal(mission == 2 ? 1 : 0, PlayerPrefs.GetInt("random_level_2"));
    }

    /// <summary>
    /// Level 15 first pays 403. A restart with energy 2 reloads it, and the second clear pays 203,
    /// so coins total 403 + 203 = 606.
    /// </summary>
    [Fact]
    public void TheLastLevelPaysItsFirstClearOnceThenNormalScore()
    {
        Assert.Equal("403", Clear(1, 15, 18, 15).totalScore.text);
        PlayerPrefs.SetInt("Energy", 2);
        Click("levelClearPanel", "restartLevel");
        Assert.Equal("203", ClearPanel().totalScore.text);
        Assert.Equal(606, PlayerPrefs.GetInt("TotalCoins"));
    }

    /// <summary>
    /// With the Ads-tagged object destroyed, the clear still pays 203 and unlocks level 6. It marks
    /// ach_unlocked_7 as 1, where the tests that keep the board see 2.
    /// </summary>
    [Fact]
    public void AnAchievementWithNoAdsObjectStillUnlocksAndPays()
    {
        Mission(1, 5);
        PlayerPrefs.SetInt("unlockedLevelsOfMission1", 5);
        Load(8);
        Object.Destroy(GameObject.FindGameObjectWithTag("Ads"));
        Host.Step();
        Assert.Equal("203", ClearPanel().totalScore.text);
        Assert.Equal(1, PlayerPrefs.GetInt("ach_unlocked_7"));
        Assert.Equal(6, MissionController.Instance.GetTotalLevelsUnlockedOfSelectedMission());
    }

    // Levels 5, 10 and 15 come first; else runs of 3, 5 and 8; one achievement a clear.
    [Theory]
    [InlineData(5, 2, 7)]
    [InlineData(10, 0, 8)]
    [InlineData(15, 0, 9)]
    [InlineData(3, 2, 4)]
    [InlineData(3, 4, 5)]
    [InlineData(3, 7, 6)]
    public void FirstClearUnlocksOneAchievementByLevelElseByRun(int level, int run, int achievement)
    {
        PlayerPrefs.SetInt("ConsectiveLevel", run);
        Clear(1, level, 3 + level, level);
        // Exactly one of achievements 4 to 9 is marked 2 and reported at 100%. Each level loads
        // scene 3 + level.
        for (int i = 4; i <= 9; i++) Assert.Equal(i == achievement ? 2 : 0, PlayerPrefs.GetInt("ach_unlocked_" + i));
        Assert.Contains("achievement achievement_" + achievement + " 100%", GooglePlayGames.PlayGamesPlatform.Instance.reported);
    }

    /// <summary>
    /// Level is scene − 3, and scenes from 19 up belong to mission 2. With no energy, restart and
    /// next fall back to scene 0. With 2, they spend one and load the same or the next scene,
    /// except next on scene 21, which stays put and keeps the energy.
    /// </summary>
    [Theory]
    [InlineData(4, "restartLevel", 0, 0, 0)]
    [InlineData(4, "restartLevel", 2, 4, 1)]
    [InlineData(4, "nextLevel", 0, 0, 0)]
    [InlineData(4, "nextLevel", 2, 5, 1)]
    [InlineData(21, "nextLevel", 2, 21, 2)]
    [InlineData(4, "QuitToMenu", 2, 0, 2)]
    public void ClearButtonsSpendEnergyOrFallBackToTheMenu(int scene, string button, int energy, int sceneAfter, int energyAfter)
    {
        Clear(scene < 19 ? 1 : 2, scene - 3, scene, 15);
        PlayerPrefs.SetInt("Energy", energy);
        Click("levelClearPanel", button);
        Assert.Equal(sceneAfter, Application.loadedLevel);
        Assert.Equal(energyAfter, EnergyHandler.GetEnergy());
        Assert.True(Said("[sound] btnClick"));
    }

    /// <summary>
    /// Six seconds in scene 4 are expected to end in failure: time stops, the run of consecutive
    /// clears resets, music mutes and a Failed event is logged. Quit loads scene 2 and restores
    /// time scale 1.
    /// </summary>
    [Fact]
    public void GameOverShowsTheTipFreezesPlayResetsTheRunAndLogsTheFailure()
    {
        Mission(1, 1);
        PlayerPrefs.SetInt("ConsectiveLevel", 2);
        Load(4);
        Host.Run(6f);
        GameOverClick over = Find<GameOverClick>("gameOverPanel(Clone)");
        Assert.Equal("UI Root", over.transform.parent.name);
        Assert.Equal(DescriptionController.Instance.getDescModel(1).tip, over.gameOverTip.text);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("ConsectiveLevel"));
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.Contains("event LevelStatus/ Failed/1", Find<GoogleAnalyticsV3>("Analytics").hits);
        over.SendMessage("setFailedText", "VIP down");
        Assert.Equal("VIP down", over.gameOverTitle.text);
        Click("gameOverPanel(Clone)", "QuitToMenu");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(2, true)]
    public void GameOverRestartSpendsEnergyAndReloadsElseOpensTheRefillPopUp(int energy, bool reloads)
    {
        Mission(1, 1);
        Load(4);
        Click("UI Root", "showGameoverUI");
        // The root is fetched before the click. After a reload, the old reference compares equal
        // to null through Unity's destroyed-object check.
        GameObject root = GameObject.Find("UI Root");
        PlayerPrefs.SetInt("Energy", energy);
        Click("gameOverPanel(Clone)", "restartLevel");
        Assert.Equal(reloads, root == null);
        Assert.Equal(Spent(energy), EnergyHandler.GetEnergy());
        Assert.Equal(reloads ? 1f : 0f, Time.timeScale);
        if (!reloads) Assert.NotNull(GameObject.Find("EnergyRefillPopUp"));
    }

    /// <summary>
    /// A restart costs one energy, and with none the count stays 0.
    /// </summary>
    static int Spent(int energy) { return energy == 0 ? 0 : energy - 1; }

    /// <summary>
    /// ResumeLevel is expected to destroy the panel, unmute the music and restore time scale 1.
    /// Quit from a second pause loads scene 0.
    /// </summary>
    [Fact]
    public void PauseShowsTitleAndTipMutesMusicAndResumes()
    {
        Mission(1, 2);
        Load(5);
        Time.timeScale = 0f;
        PauseClick pause = Pause();
        Assert.Equal("Level 2: Bus Station", pause.pausetitle.text);
        Assert.Equal(DescriptionController.Instance.getDescModel(2).tip, pause.pausetip.text);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Click("pausePanel", "ResumeLevel");
        Assert.True(pause == null);
        Assert.False(Camera.main.GetComponent<AudioSource>().mute);
        Assert.Equal(1f, Time.timeScale);
        Pause();
        Click("pausePanel", "QuitToMenu");
        Assert.Equal(0, Application.loadedLevel);
    }

    /// <summary>
    /// With no energy, restart goes to scene 0. With 2, it spends one and reloads scene 5.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(2, 5)]
    public void PauseRestartSpendsEnergyAndReloadsElseGoesToTheMenu(int energy, int sceneAfter)
    {
        Mission(1, 2);
        Load(5);
        Pause();
        PlayerPrefs.SetInt("Energy", energy);
        Click("pausePanel", "restartLevel");
        Assert.Equal(sceneAfter, Application.loadedLevel);
        Assert.Equal(Spent(energy), EnergyHandler.GetEnergy());
    }
}
