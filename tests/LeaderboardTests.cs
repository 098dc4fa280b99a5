/*
 * Loads scene 0 and drives the leaderboard_implementation on the Ads object. The tests check
 * seeded keys, reports recorded on PlayGamesPlatform.Instance and printed board lines, with
 * sign-in accepted or refused through signInAccepted.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class LeaderboardTests : Play
{
    static leaderboard_implementation Board() { return Find<leaderboard_implementation>("Ads"); }

    [Fact]
    public void LeaderboardActivatesOnceSignsInSeedsKeysResendsAndReports()
    {
        PlayerPrefs.SetInt("ach_unlocked_3", 1);
        Mission(1, 1);
        Load(0);
        // A default of -1 tells a missing key from one seeded to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("ach_9", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("cons_clear", -1));
        Assert.Equal(2, PlayerPrefs.GetInt("ach_unlocked_3"));
        Board().submit_scores(500);
        Assert.Equal(new[] { "achievement achievement_3 100%", "score 500 on YOUR_LEADERBOARD_ID" }, PlayGamesPlatform.Instance.reported);
        Board().show_leads();
        Assert.True(Said("[play games] leaderboard YOUR_LEADERBOARD_ID opens"));

        // With Social.Active cleared, a new board leaves it null, so activation does not happen
        // again.
        Social.Active = null;
        Host.Build(() => new GameObject("Board").AddComponent<leaderboard_implementation>().achievments = new string[0]);
        Assert.Null(Social.Active);
    }

    [Fact]
    public void WithoutSignInBoardsAskForSignInAndUnlocksAreNotMarked()
    {
        // Sign-in is refused before loading, so the first calls run without it.
        PlayGamesPlatform.signInAccepted = false;
        Mission(1, 1);
        Load(0);
        Board().show_ach();
        Board().unlock_ach(4);
        Assert.False(Said("[play games] achievements board opens"));
        Assert.Equal(0, PlayerPrefs.GetInt("ach_unlocked_4"));
        PlayGamesPlatform.signInAccepted = true;
        Board().show_leads();
        Assert.False(Said("leaderboard YOUR_LEADERBOARD_ID opens"));
        Board().show_ach();
        Assert.True(Said("[play games] achievements board opens"));
    }
}
