/*
 * Drives the main menu scene (index 0) through the shared Play helpers and checks what it stores
 * in PlayerPrefs, the mission it selects, its analytics hits, its quit panel, its menu buttons and
 * its remove-ads purchase path. Each test loads the scene, then calls handlers by message name or
 * presses keys. It reads the results back from PlayerPrefs, from objects found by name and from
 * printed console lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuStartStoresFirstLaunchInitialisesMissionsAndAsksForTheBanner()
    {
        // With the status already set to 1, the test expects the remove-ads sprite to show as
        // pressed once the menu starts.
        PlayerPrefs.SetInt("RemoveAdsStatus", 1);
        Load(0);
        Host.Run(5f);
        Assert.True(PlayerPrefs.HasKey("InitialTimeInSeconds"));
        Assert.Equal(1, MissionController.Instance.selectedMission);
        Assert.Equal(1, MissionController.Instance.selectedLevel);
        Assert.Equal("remove-ads-pressed", Find<UISprite>("RemoveAds").spriteName);
        Assert.True(Find<TweenPosition>("BottomBar").forward);
        Assert.True(Said("[ads] banner asked for"));

        // On this second load the key already exists, so the stored 7 must stay. The expected hits
        // list one session start and one Mainmenu screen hit for each of the two loads.
        PlayerPrefs.SetInt("InitialTimeInSeconds", 7);
        Load(0);
        Assert.Equal(7, PlayerPrefs.GetInt("InitialTimeInSeconds"));
        Assert.Equal(new[] { "session start", "screen Mainmenu", "screen Mainmenu" }, Find<GoogleAnalyticsV3>("Analytics").hits);
    }

    [Fact]
    public void EscapeOpensTheQuitPanelAndOpensItAgainOnlyAfterNo()
    {
        Load(0);
        GameObject quit = GameObject.Find("MainMenu").GetComponent<MainMenuUIController>().quitPanel;
        // Press holds the key for one step and releases it on the next, so each call counts as one
        // press.
        Press(KeyCode.Escape);
        Assert.True(quit.activeInHierarchy);
        Assert.True(Said("[ads] interstitial asked for"));
        // A second Escape while the panel is open leaves it open. Only after NoPressed closes it
        // does Escape open it again.
        Press(KeyCode.Escape);
        Assert.True(quit.activeInHierarchy);
        Click("QuitPanel", "NoPressed");
        Assert.False(quit.activeInHierarchy);
        Press(KeyCode.Escape);
        Assert.True(quit.activeInHierarchy);
        Click("QuitPanel", "YesPressed");
        Assert.True(Host.quit);
    }

    [Fact]
    public void QuitButtonOpensThePanelThatEscapeThenCloses()
    {
        Load(0);
        Click("MainMenu", "QuitButtonClicked");
        Assert.NotNull(GameObject.Find("QuitPanel"));
        // Unlike Press, the key is never removed, so Escape stays held across both steps, and the
        // panel is expected to be gone afterwards.
        Input.keysHeld.Add(KeyCode.Escape);
        Host.Step();
        Host.Step();
        Assert.Null(GameObject.Find("QuitPanel"));
    }

    [Fact]
    public void MenuButtonsOpenSettingsLinksShareAndPlay()
    {
        Load(0);
        Click("MainMenu", "OptionMenuShow");
        Assert.Equal("MainMenu", GameObject.Find("SettingsOptions(Clone)").transform.parent.name);
        // Opening settings sends the bottom bar tween backward, the reverse of its state at start.
        Assert.False(Find<TweenPosition>("BottomBar").forward);
        Click("MainMenu", "MoreGamesPressed");
        // Said matches a substring, so only the start of each URL is checked.
        Assert.True(Said("[browser] opens https://play.google.com/store/apps/developer"));
        Click("MainMenu", "Game2Pressed");
        Assert.True(Said("[browser] opens https://play.google.com/store/apps/details"));
        Click("MainMenu", "socialSharing");
        Assert.True(Said("[share sheet] opens"));
        Click("MainMenu", "PlayBtnClicked");
        Assert.Equal("GunSelection", Application.loadedLevelName);
    }

    [Fact]
    public void RemoveAdsUnpaidChangesNothingAndAPaidAnswerRewardsAndDisablesTheButton()
    {
        Load(0);
        // The click alone records no purchase: the status stays 0 and no congratulation panel
        // appears.
        Click("MainMenu", "removeAds");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAdsStatus"));
        Assert.Null(GameObject.Find("CongratulationPanel(Clone)"));

        // Firing the success event is what opens the reward panel (2 gems, 200 coins), sets the
        // status to 1 and disables the button's collider.
        OpenIABEventManager.purchaseSucceeded(0);
        CongratulationPanel panel = Find<CongratulationPanel>("CongratulationPanel(Clone)");
        Assert.Equal("2", panel.jem_lbl.GetComponent<UILabel>().text);
        Assert.Equal("200", panel.coin_lbl.GetComponent<UILabel>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsStatus"));
        Assert.False(Find<BoxCollider>("RemoveAdsBtn").enabled);
        Assert.Equal("remove-ads-pressed", Find<UISprite>("RemoveAds").spriteName);
    }
}
