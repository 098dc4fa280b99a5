// The engine's part of the start: the build list, and each scene and prefab built with only the
// objects, tags and inspector values the scripts look up or are handed.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// SoundToPlay finds clips only by name, so each of these names becomes an empty AudioClip
    /// carrying that name in a level's GamePlaySoundHandler.
    /// </summary>
    public static readonly string[] sounds = { "btnClick", "missionFailed", "maleHelp", "enemyFire", "civilDie", "blast", "zoom" };

    // Scene 0 MainMenu, 1 GunSelection, 2 MissionSelection, 3 + n mission 1 level n, 18 + n mission 2 level n.
    public static void Setup()
    {
        // This gives 34 entries. Level0 sits at index 3, Level15 at 18, MostWanted1 at 19 and
        // MostWanted15 at 33, so MostWanted n is at 18 + n.
        Host.scenes = new[] { "MainMenu", "GunSelection", "MissionSelection", "Level0" }
            .Concat(Enumerable.Range(1, 15).Select(n => "Level" + n))
            .Concat(Enumerable.Range(1, 15).Select(n => "MostWanted" + n)).ToArray();
        // Build is handed to Host as the builder that takes a scene's name.
        Host.buildScene = Build;
        // The paths are the ones the scripts load by. For example,
        // GamePlayClickListener.showGameoverUI loads GamePlayUI/gameOverPanel. SettingsOptions and
        // EnergyRefill_Panel are bare objects with no components.
        Host.Build(() =>
        {
            Host.AddPrefab("UIPrefab/SettingsOptions", new GameObject("SettingsOptions"));
            Host.AddPrefab("UIPrefab/CongratulationPanel", CongratulationPanel());
            Host.AddPrefab("UIPrefab/City_1", City(1));
            Host.AddPrefab("UIPrefab/City_2", City(2));
            Host.AddPrefab("UIPrefab/EnergyRefill_Panel", new GameObject("EnergyRefill_Panel"));
            Host.AddPrefab("GamePlayUI/gameOverPanel", GameOverPanel());
        });
    }

    /// <summary>
    /// Every scene gets a camera and the service objects. Any name other than the three menus
    /// builds the same level, so Level0, Level7 and MostWanted3 come out identical here.
    /// </summary>
    static void Build(string scene)
    {
        // The MainCamera tag is what makes this camera Camera.main, which GunHanddle.ShowZoom
        // changes.
        Make("Main Camera", null, "MainCamera").AddComponent<Camera>().gameObject.AddComponent<AudioSource>();
        Services();
        if (scene == "MainMenu") MainMenu();
        else if (scene == "GunSelection") GunSelection();
        else if (scene == "MissionSelection") MissionSelection();
        else Level();
    }

    /// <summary>
    /// The tag is set before the object is deactivated. An object made with active false cannot be
    /// found by GameObject.Find, so Program.Click reports it as missing until something shows it.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Returns the UILabel itself. Fields that want the object take .gameObject from it.
    /// </summary>
    public static UILabel Label(string name, GameObject parent) { return Make(name, parent).AddComponent<UILabel>(); }

    // The ad, billing and analytics objects live for the whole run.
    static void Services()
    {
        // These objects survive scene loads through DontDestroyOnLoad below. Without this check,
        // every later scene load would make a second set of them.
        if (GameObject.FindGameObjectWithTag("Ads") != null) return;
        GameObject ads = Make("Ads", null, "Ads");
        ads.AddComponent<AdsManager>();
        // Ten ids, achievement_0 to achievement_9.
        ads.AddComponent<leaderboard_implementation>().achievments = Enumerable.Range(0, 10).Select(i => "achievement_" + i).ToArray();
        Make("InApp", null, "InApp").AddComponent<OpenIABTest>();
        Make("Analytics", null, "Analytics").AddComponent<GoogleAnalyticsV3>();
        foreach (string tag in new[] { "Ads", "InApp", "Analytics" }) Object.DontDestroyOnLoad(GameObject.FindGameObjectWithTag(tag));
    }

    /// <summary>
    /// MainMenu and GunSelection each get their own sound manager; MissionSelection and levels do
    /// not.
    /// </summary>
    static void SoundManager()
    {
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<MusicControllerUI>().btnClickSound = new AudioClip { name = "btnClick" };
    }

    static void MainMenu()
    {
        SoundManager();
        GameObject menu = Make("MainMenu");
        var c = menu.AddComponent<MainMenuUIController>();
        c.BottonBarTweener = Make("BottomBar", menu).AddComponent<TweenPosition>();
        // The quit panel starts hidden.
        c.quitPanel = Make("QuitPanel", menu, active: false);
        c.quitPanel.AddComponent<QuitUIController>();
        GameObject button = Make("RemoveAdsBtn", menu);
        // The collider is enabled, so Program.Click passes the press through to the button's
        // handler.
        button.AddComponent<BoxCollider>();
        c.RemoveAds = Make("RemoveAds", button);
        c.RemoveAds.AddComponent<UISprite>().spriteName = "remove-ads";
    }

    /// <summary>
    /// Jem and Coin start hidden, and each label sits under its icon, so it hides and shows with
    /// it.
    /// </summary>
    static GameObject CongratulationPanel()
    {
        GameObject panel = new GameObject("CongratulationPanel");
        var c = panel.AddComponent<CongratulationPanel>();
        c.jem = Make("Jem", panel, active: false);
        c.coin = Make("Coin", panel, active: false);
        c.jem_lbl = Label("Jem_Lbl", c.jem).gameObject;
        c.coin_lbl = Label("Coin_Lbl", c.coin).gameObject;
        return panel;
    }

    static void GunSelection()
    {
        SoundManager();
        GameObject screen = Make("GunSelection");
        var g = screen.AddComponent<GunSelectionUIController>();
        g.BottonBarGunSelectionTweener = Make("BottomBarGunSelection", screen).AddComponent<TweenPosition>();
        GameObject arsenal = Make("BottomBarArsenal", screen);
        g.BottonBarArsenalTweener = arsenal.AddComponent<TweenPosition>();
        arsenal.AddComponent<ArsenalTypeController>().buyBtn = Make("BuyBtn", arsenal, active: false);
        GameObject upgrade = Make("BottomBarUpgrade", screen);
        g.BottonBarUpgradeTweener = upgrade.AddComponent<TweenPosition>();
        var u = upgrade.AddComponent<UpgradeUIController>();
        u.zoomForeGroundBG = Make("ZoomForeGroundBG", upgrade);
        u.rangeForeGroundBG = Make("RangeForeGroundBG", upgrade);
        u.stabilityForeGroundBG = Make("StabilityForeGroundBG", upgrade);
        u.clipSizeForeGroundBG = Make("ClipSizeForeGroundBG", upgrade);
        g.backBtnGunSelection = Make("BackBtnGunSelection", screen);
        // Only the gun selection back button starts active. The arsenal and upgrade back buttons
        // start hidden.
        g.backBtnArsesal = Make("BackBtnArsenal", screen, active: false);
        g.backBtnUpgrade = Make("BackBtnUpgrade", screen, active: false);
        g.GunUpgradeBtn = Make("GunUpgradeBtn", screen);
        g.upgradeGlowPointer = Make("UpgradeGlowPointer", screen, active: false);
        g.gunGlowPointer = Make("GunGlowPointer", screen, active: false);
        // Four highlighters, one for each of the guns Gun0 to Gun3 in WeaponsController.
        g.guns_highlighter = Enumerable.Range(0, 4).Select(i => Make("GunHighlighter" + i, arsenal, active: false)).ToArray();
        g.upgrades_highlighter = Enumerable.Range(0, 4).Select(i => Make("UpgradeHighlighter" + i, upgrade, active: false)).ToArray();
        // The names match WeaponsController's stat labels. UpdateGunStatsUI finds them with
        // GameObject.Find, so they must stay active.
        foreach (string stat in new[] { "Zoom_Lbl", "Range_Lbl", "Stability_Lbl", "ClipSize_Lbl" }) Label(stat, screen);
    }

    static void MissionSelection()
    {
        // The scene opens on the mission choice; a choice shows the level-grid sub-screen.
        GameObject choice = Make("MissionChoice");
        // The sub-screen starts hidden and without a parent, so activating it alone shows it.
        GameObject screen = Make("MissionSelection", active: false);
        for (int n = 1; n <= 2; n++)
        {
            // Both buttons share the same choice and sub-screen; only MissionNumber differs
            // between them.
            var c = Make("Mission_" + n, choice).AddComponent<MissionClick>();
            c.MissionNumber = n;
            c.missionChoice = choice;
            c.missionSubScreen = screen;
        }
        var m = screen.AddComponent<MissionSubUIController>();
        m.TimerLbl = Label("TimerLbl", screen).gameObject;
        m.LevelStartBtn = Make("LevelStartBtn", screen);
        // The energy panel has no parent, so it stays up whether the choice or the sub-screen is
        // showing.
        m.energy_Panel = Make("EnergyPanel");
        m.energy_Panel.AddComponent<EnergyUI>().energyLbl = Label("Energy_Lbl", m.energy_Panel);
        m.loading_Panel = Make("LoadingPanel", screen, active: false);
        m.recom_popup = Make("RecommendationPopup", screen, active: false);
        m.recom_popup.AddComponent<RecommendationUIController>();
        GameObject description = Make("LevelsDescription_Panel", screen);
        description.AddComponent<UIPanel>();
        foreach (string label in new[] { "Level_Heading_Lbl", "Level_Des_Lbl", "RewardCoins" }) Label(label, description);
        // The RecomPanel tag goes on this panel only.
        GameObject recommendation = Make("RecommendationPanel", description, "RecomPanel");
        Make("Warning", recommendation);
        // There are three check boxes and none for range, matching the three stats
        // RecommendationUIController flags.
        foreach (string box in new[] { "Zoom_CheckBox", "Stability_CheckBox", "ClipSize_CheckBox" }) Make(box, recommendation).AddComponent<UISprite>();
    }

    // A mission's level grid: 15 level buttons on three pages of five.
    static GameObject City(int mission)
    {
        // Built once for each mission, as the UIPrefab/City_1 and UIPrefab/City_2 prefabs.
        GameObject city = new GameObject("City_" + mission);
        var l = city.AddComponent<LevelsUIController>();
        l.UnlockLevelImg = new Texture { name = "unlocked-level" };
        // Only Panel_1 starts active.
        GameObject[] panels = Enumerable.Range(1, 3).Select(p => Make("Panel_" + p, city, active: p == 1)).ToArray();
        foreach (GameObject panel in panels) panel.AddComponent<TweenRotation>();
        // The mission_1 fields are filled the same way for mission 2's grid too.
        l.mission_1_panel_1 = panels[0];
        l.mission_1_panel_2 = panels[1];
        l.mission_1_panel_3 = panels[2];
        l.LevelBtnArray = new GameObject[15];
        l.LevelBtnPressedArray = new GameObject[15];
        l.completed_sprite = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            // Button i goes on page i / 5: indices 0 to 4 go on Panel_1 and 10 to 14 on Panel_3.
            // For example, i = 7 becomes Level_8 on Panel_2.
            GameObject button = Make("Level_" + (i + 1), panels[i / 5]);
            // With the collider off, Program.Click answers "not clickable now" until something
            // enables it.
            button.AddComponent<BoxCollider>().enabled = false;
            button.AddComponent<LevelClick>().LevelNumber = "Level_" + (i + 1);
            l.LevelBtnArray[i] = Make("LevelImg_" + (i + 1), button);
            l.LevelBtnArray[i].AddComponent<UITexture>();
            l.LevelBtnPressedArray[i] = Make("Pressed_" + (i + 1), button, active: false);
            l.completed_sprite[i] = Make("Completed_" + (i + 1), button, active: false);
        }
        return city;
    }

    static void Level()
    {
        // GamePlayClickListener registers itself with AdvanceModeHandler in Awake, so this must
        // exist in every level.
        Make("UI Root").AddComponent<GamePlayClickListener>();
        GameObject handler = Make("SoundHandler");
        handler.AddComponent<AudioSource>();
        handler.AddComponent<GamePlaySoundHandler>().sounds = sounds.Select(s => new AudioClip { name = s }).ToArray();
        // Two EnemyTarget-tagged points, at 10 units along x and 10 units along z.
        Make("EnemyTarget_1", null, "EnemyTarget").transform.position = new Vector3(10, 0, 0);
        Make("EnemyTarget_2", null, "EnemyTarget").transform.position = new Vector3(0, 0, 10);
        GameObject enemy = Make("Enemy", null, "Enemy");
        enemy.AddComponent<Animator>();
        // NavMeshAgent speed is in world units per second.
        enemy.AddComponent<NavMeshAgent>().speed = 2f;
        enemy.AddComponent<EnemyAI>();
    }

    static GameObject GameOverPanel()
    {
        // Built once as the GamePlayUI/gameOverPanel prefab, which GamePlayClickListener
        // instantiates under the UI root.
        GameObject panel = new GameObject("gameOverPanel");
        var g = panel.AddComponent<GameOverClick>();
        g.gameOverTitle = Label("GameOverTitle", panel);
        g.gameOverTip = Label("GameOverTip", panel);
        // The energy refill popup starts hidden inside the panel.
        g.ref_EnergyRefillPopUp = Make("EnergyRefillPopUp", panel, active: false);
        return panel;
    }
}
