using UnityEngine;
using Xunit;

public class LevelClearTests : Play
{
    [Fact]
    public void FirstClearPaysFirstAttemptAndHeadshotsAndUnlocksTheNextLevel()
    {
        Load(4);
        Mission(1, 1);
        BasicScoreHandler.Instance.headShoot = 3;
        LevelClearClicks clear = LevelClear();
        Assert.Equal("123", clear.totalScore.text);
        Assert.Equal(123, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(2, MissionController.Instance.GetTotalLevelsUnlockedOfSelectedMission());
        Assert.Equal(0, BasicScoreHandler.Instance.headShoot);
    }
}
