/*
 * Builds small rigs for each character script on top of the example level and times what they do.
 * The Characters constructor loads level 4, calls Mission(1, 1), removes the level's EnemyAI enemy
 * and steps once. Helpers place tagged points and walkers that carry an Animator and a
 * NavMeshAgent. Most rigs are built inside Host.Build so that fields are set before the scripts
 * wake. Until and Flips advance the frames and measure elapsed time or value changes. Tests then
 * check Animator flags, distances, logged sounds and mission failure.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The example's level scene (UI Root, SoundHandler, camera, two EnemyTarget points), its EnemyAI enemy removed.
public abstract class Characters : Play
{
    /// <summary>
    /// xUnit runs this before every test on a new instance. The step after Destroy lets the Enemy's
    /// removal take effect before tests look objects up.
    /// </summary>
    protected Characters()
    {
        Load(4);
        Mission(1, 1);
        Object.Destroy(GameObject.Find("Enemy"));
        Host.Step();
    }

    protected bool Heard(string sound) { return Said("[sound] " + sound); }

    /// <summary>
    /// GetComponentInChildren gives null on an inactive object, so a hidden game-over panel under
    /// UI Root does not count as failure.
    /// </summary>
    protected static bool Failed() { return GameObject.Find("UI Root").GetComponentInChildren<GameOverClick>() != null; }

    /// <summary>
    /// The component must carry an Animator, which Walker adds.
    /// </summary>
    protected static bool Flag(Component c, string name) { return c.GetComponent<Animator>().GetBool(name); }

    protected static GameObject Point(string name, string tag, float x, float z, GameObject parent = null)
    {
        GameObject g = Scenes.Make(name, parent, tag);
        g.transform.position = new Vector3(x, 0, z);
        return g;
    }

    protected static GameObject Walker(string name, string tag, float x = 0, float z = 0)
    {
        GameObject g = Point(name, tag, x, z);
        g.AddComponent<Animator>();
        g.AddComponent<NavMeshAgent>();
        return g;
    }

    protected static float Distance(Component c, GameObject p) { return Vector3.Distance(c.transform.position, p.transform.position); }

    // Runs frames until done; the seconds that took (or the limit when it never came).
    protected static float Until(Func<bool> done, float seconds)
    {
        float t = 0;
        // done is checked before each frame, and t grows by 1/30 per frame. A condition first true
        // after 150 frames gives about 5.0, and one already true gives 0. If the condition never
        // comes, the result lands at or just past the limit, which is why tests compare the result
        // with the limit.
        for (; t < seconds && !done(); t += 1f / 30f) Host.Step();
        return t;
    }

    protected static int Flips(Func<bool> value, float seconds, float dt = 0.1f)
    {
        int flips = 0;
        // The value is sampled once before the first step and again after each step of dt. A
        // change undone within one step goes uncounted. With seconds 1 and dt 0.01, about 100
        // steps are taken.
        for (bool last = value(); seconds > 0; seconds -= dt)
        {
            Host.Step(dt);
            if (value() != last) { last = !last; flips++; }
        }
        return flips;
    }

    protected static EnemyHideandSeek Hider()
    {
        EnemyHideandSeek h = null;
        // Inside Host.Build, AddComponent does not wake the new script, so civilian is set before
        // EnemyHideandSeek starts.
        Host.Build(() =>
        {
            GameObject civilian = Walker("Civilian", "Civil", 5, 5);
            h = Walker("Seeker", "Enemy").AddComponent<EnemyHideandSeek>();
            h.civilian = civilian;
        });
        return h;
    }

    protected static SuiciderEnemy Bomber()
    {
        SuiciderEnemy s = null;
        Host.Build(() =>
        {
            s = Walker("Bomber", "Enemy").AddComponent<SuiciderEnemy>();
            s.gameObject.AddComponent<BareelExplosion>().enabled = false;
            s.blastDEST = Point("BlastDest", "Untagged", 10, 1.5f);
            // Bomb and Blood serve as templates: after the blast the tests find Bomb(Clone) and
            // Blood(Clone).
            s.bomb = Scenes.Make("Bomb");
            s.bloodOnGroung = Scenes.Make("Blood");
        });
        return s;
    }

    protected static SuiciderType2Enemy Carrier()
    {
        SuiciderType2Enemy s = null;
        Host.Build(() =>
        {
            GameObject g = Walker("Carrier", "Enemy");
            g.AddComponent<TerrorisMove>();
            g.AddComponent<EnemyBehavior>();
            s = g.AddComponent<SuiciderType2Enemy>();
            // TerrorisMove enables the carrier about 14 seconds in, so the carrier starts
            // disabled.
            s.enabled = false;
            s.blastDEST = Point("BlastDest", "Untagged", 10, 5);
            s.bloodOnGroung = Scenes.Make("Blood");
            s.bag = Scenes.Make("Bag", g);
            // The explosion and the rotation stay disabled until the carrier places the bag under
            // briefcaseRoot and sets them going.
            s.bag.AddComponent<breifcaseExplosion>().enabled = false;
            s.bag.AddComponent<TweenRotation>().enabled = false;
            s.briefcaseRoot = Scenes.Make("BriefcaseRoot").transform;
        });
        return s;
    }

    protected static EnemyHitFemaleCeleb Shooter()
    {
        EnemyHitFemaleCeleb h = null;
        Host.Build(() =>
        {
            GameObject vip = Walker("VIP", "Civil", 5, 5);
            vip.AddComponent<CivilBehavior>().bloodOnGroung = Scenes.Make("Blood");
            h = Walker("Shooter", "Enemy").AddComponent<EnemyHitFemaleCeleb>();
            h.vipMan = vip;
            h.pistol = Scenes.Make("Pistol", h.gameObject);
        });
        Host.Step();
        return h;
    }

    protected static VIPAI Vip(string tag)
    {
        VIPAI v = null;
        Host.Build(() =>
        {
            v = Walker("VIP", tag).AddComponent<VIPAI>();
            v.target = Point("VipTarget", "Untagged", 1, 0);
        });
        return v;
    }

    protected static MeshRenderer CrossFirer()
    {
        // The cross-firer is built outside Host.Build, so its scripts wake as they are added.
        GameObject e = Point("CrossFirer", "Enemy", 0, 0);
        e.AddComponent<EnemyCrossFiring>();
        GameObject m = Scenes.Make("MuzzleFlash", e);
        m.AddComponent<MuzzleFlashDisabler>();
        return m.AddComponent<MeshRenderer>();
    }

    // A car whose body (tagged Target) enters the trigger of CarTrigger, the car three points along its path.
    protected static hoMove Car(bool canWait)
    {
        GameObject path = Scenes.Make("RuntimePath2"), trigger = Scenes.Make("CarTrigger"), car = Scenes.Make("Car");
        // P0 and P1 lie at z 10 and z 20. currentPoint 3 is past both, so hoMove stands still
        // until the handler sets it back to 0.
        path.AddComponent<SWS.PathManager>().waypoints = new[] { Point("P0", "Untagged", 0, 10, path).transform, Point("P1", "Untagged", 0, 20, path).transform };
        trigger.AddComponent<BoxCollider>();
        trigger.AddComponent<CollisionHandler>().RuntimePath2 = path.GetComponent<SWS.PathManager>();
        hoMove move = car.AddComponent<hoMove>();
        move.canCarWait = canWait;
        move.currentPoint = 3;
        GameObject body = Scenes.Make("CarBody", car, "Target");
        body.AddComponent<Rigidbody>();
        Host.Step();
        trigger.SendMessage("OnTriggerEnter", body.AddComponent<BoxCollider>());
        return move;
    }

    protected static AnimalsHealth Animal()
    {
        GameObject g = Walker("Animal", "Enemy");
        // The far destination keeps the animal walking in x, so a stop after a hit shows in its
        // position.
        g.GetComponent<NavMeshAgent>().destination = new Vector3(100, 0, 0);
        AnimalsHealth h = g.AddComponent<AnimalsHealth>();
        h.maximumHealth = 100;
        Host.Step();
        return h;
    }
}

public class CharacterTests : Characters
{
    [Fact]
    public void EnemyAIWalksToATargetAndFailsTheMissionThere()
    {
        Load(4);
        EnemyAI enemy = Find<EnemyAI>("Enemy");
        Assert.True(Flag(enemy, "canWalk"));
        // The level's enemy fails the mission about 5 seconds in, ending within 0.3 of
        // EnemyTarget_1.
        Assert.InRange(Until(Failed, 10), 4.8f, 5.1f);
        Assert.True(Distance(enemy, GameObject.Find("EnemyTarget_1")) < 0.3f);
        Assert.True(Heard("missionFailed"));
    }

    [Fact]
    public void EnemyHideandSeekRunsWithItsCivilianAfter8SecondsAndFailsOnArrival()
    {
        EnemyHideandSeek h = Hider();
        Assert.InRange(Until(() => Heard("maleHelp"), 10), 7.9f, 8.1f);
        Assert.True(Distance(h, h.civilian) < 0.1f);
        Assert.True(Flag(h, "canRun") && Flag(h.civilian.transform, "canRun"));
        // Each Until counts from where the previous one stopped. The call for help comes at about
        // 8 seconds and failure about 14 seconds after that. By then the civilian, which started
        // at x 5, has been carried past x 8.
        Assert.InRange(Until(Failed, 20), 13.7f, 14.1f);
        Assert.True(Distance(h, GameObject.Find("EnemyTarget_1")) < 0.3f);
        Assert.True(h.civilian.transform.position.x > 8f);
    }

    [Fact]
    public void SuiciderEnemyLooksRoundThenWalksToBlastDestAndExplodes()
    {
        SuiciderEnemy s = Bomber();
        Until(() => Flag(s, "canLook"), 5);
        // Counted from the moment the bomber looks round, it runs about 6 seconds later and blood
        // appears 3 seconds after that. It then dies at BlastDest with the blast, and failure
        // follows about 3 seconds later.
        Assert.InRange(Until(() => Flag(s, "canRun"), 10), 5.9f, 6.1f);
        Assert.InRange(Until(() => GameObject.Find("Blood(Clone)") != null, 5), 2.9f, 3.1f);
        Until(() => Flag(s, "canDie"), 5);
        Assert.True(Distance(s, s.blastDEST) < 0.1f);
        Assert.NotNull(GameObject.Find("Bomb(Clone)"));
        Assert.True(Heard("blast") && s.GetComponent<BareelExplosion>().enabled);
        Assert.InRange(Until(Failed, 5), 2.9f, 3.1f);
    }

    [Fact]
    public void SuiciderType2EnemyStartsAt14PlacesTheBriefcaseAndFailsAtBlastDest()
    {
        SuiciderType2Enemy s = Carrier();
        // After TerrorisMove enables the carrier at about 14 seconds, it looks round and places
        // the briefcase 8 seconds later. It runs 2 seconds after that, and the briefcase explodes
        // 6 seconds later without failing the mission. Failure comes 3 seconds after the carrier
        // dies at BlastDest.
        Assert.InRange(Until(() => s.enabled, 20), 13.9f, 14.1f);
        Assert.True(Flag(s, "canWalk"));
        Until(() => Flag(s, "canLook"), 5);
        Assert.InRange(Until(() => s.bag.transform.parent == s.briefcaseRoot, 10), 7.9f, 8.1f);
        Assert.True(s.bag.GetComponent<TweenRotation>().enabled);
        Assert.InRange(Until(() => Flag(s, "canRun"), 5), 1.9f, 2.1f);
        Assert.InRange(Until(() => s.bag.GetComponent<breifcaseExplosion>().enabled, 10), 5.9f, 6.1f);
        Assert.True(Heard("blast") && !Failed());
        Until(() => Flag(s, "canDie"), 10);
        Assert.True(Distance(s, s.blastDEST) < 0.1f);
        Assert.InRange(Until(Failed, 5), 2.9f, 3.1f);
    }

    [Fact]
    public void PoliceTerrisPetrolingPatrolsThenHidesAndStandsUntilStopped()
    {
        PoliceTerrisPetroling p = null;
        GameObject a = Point("TerrisPos_1", "TerrisPos", 0, 0), b = Point("TerrisPos_2", "TerrisPos", 30, 0);
        Host.Build(() =>
        {
            p = Walker("Police", "Enemy", 0, 20).AddComponent<PoliceTerrisPetroling>();
            p.gameObject.AddComponent<BoxCollider>();
            p.muzzle = Scenes.Make("Muzzle", p.gameObject, active: false);
        });
        Host.Step();
        Assert.False(Flag(p, "canAlert"));
        Assert.True(Until(() => Distance(p, a) < 5, 40) < 40 && Until(() => Distance(p, b) < 5, 40) < 40);
        // Within 2 seconds of reaching the second point the agent stops and canAlert is set.
        Assert.True(Until(() => p.GetComponent<NavMeshAgent>().speed == 0, 2) < 2 && Flag(p, "canAlert"));
        p.StopchangeDestination();
        Vector3 at = p.transform.position;
        p.canHide();
        Assert.True(Flag(p, "CanHide") && p.muzzle.activeInHierarchy);
        Assert.Equal(4.14f, p.GetComponent<BoxCollider>().size.y);
        // While hiding, the collider is 4.14 high and CanHide changes at least 3 times in 20
        // seconds. After cancelAll it changes no more, and the police stays where it stood.
        Assert.True(Flips(() => Flag(p, "CanHide"), 20) >= 3);
        p.cancelAll();
        Assert.Equal(0, Flips(() => Flag(p, "CanHide"), 10));
        Assert.Equal(at, p.transform.position);
    }

    [Theory]
    [InlineData("scene_basement", "hidePos")]
    [InlineData("scene_Interogative", "XhidePos")]
    public void XAdvanceChaseandFireHidesAtCoverFiresRunsToADecoyAndAgain(string scene, string tag)
    {
        // loadedLevelName decides which tag the chaser takes as cover: hidePos in scene_basement
        // and XhidePos in scene_Interogative. The decoy is tagged fakehidePos in both.
        Application.loadedLevelName = scene;
        GameObject cover = Point("Cover", tag, 30, 0), decoy = Point("Decoy", "fakehidePos", 0, 30);
        XAdvanceChaseandFire x = null;
        Host.Build(() =>
        {
            x = Walker("Chaser", "Enemy").AddComponent<XAdvanceChaseandFire>();
            x.gameObject.AddComponent<BoxCollider>();
            x.muzzle = Scenes.Make("Muzzle", x.gameObject, active: false);
        });
        // The chaser must reach cover and hide with the muzzle shown within 5 seconds, then stand
        // and fire within 6 with the muzzle hidden. It then runs to the decoy within 6 and hides
        // at the cover again within 8.
        Assert.True(Until(() => Flag(x, "CanHide"), 5) < 5);
        Assert.True(Distance(x, cover) < 5 && x.muzzle.activeInHierarchy);
        Assert.True(Until(() => Flag(x, "canStandFire"), 6) < 6);
        Assert.False(Flag(x, "CanHide") || x.muzzle.activeInHierarchy);
        Assert.True(Until(() => Distance(x, decoy) < 5, 6) < 6 && Flag(x, "RunAgain"));
        Assert.True(Until(() => Flag(x, "CanHide"), 8) < 8);
        Assert.True(Distance(x, cover) < 5);
        x.speedZero();
        Vector3 at = x.transform.position;
        Host.Run(20);
        Assert.Equal(at, x.transform.position);
    }

    [Theory]
    [InlineData("EnemyTarget", 5f)]
    [InlineData("CivillionTarget", 0.3f)]
    public void SimplePetrolingAndCivillionAIWalkBetweenPointsPausing2Seconds(string tag, float near)
    {
        GameObject a = GameObject.Find("EnemyTarget_1"), b = GameObject.Find("EnemyTarget_2");
        // Both scene targets take the tag each script looks for. The arrival radius is 5 for
        // SimplePetroling and 0.3 for CivillionAI.
        a.tag = b.tag = tag;
        Transform w = Walker("Walker", "Untagged").transform;
        if (tag == "EnemyTarget") w.gameObject.AddComponent<SimplePetroling>();
        else w.gameObject.AddComponent<CivillionAI>();
        Until(() => Flag(w, "canWait"), 10);
        Assert.True(Distance(w, a) < near);
        Vector3 at = w.position;
        // At the first point the walker pauses, so 1.9 seconds later, just under 2, it has not
        // moved.
        Host.Run(1.9f);
        Assert.Equal(at, w.position);
        Assert.True(Until(() => Distance(w, b) < near, 10) < 10);
        Assert.True(Until(() => Distance(w, a) < near, 12) < 12);
    }

    [Fact]
    public void VIPAIWalksSlowlyToItsTargetAfter10SecondsAndLooksRound()
    {
        VIPAI v = Vip("Civil");
        // The VIP starts walking at about 10 seconds at speed 0.2. The 1 unit to VipTarget
        // therefore takes about 5 seconds, after which it looks round.
        Assert.InRange(Until(() => Flag(v, "canWalk"), 12), 9.9f, 10.1f);
        Assert.Equal(0.2f, v.GetComponent<NavMeshAgent>().speed);
        Assert.InRange(Until(() => Flag(v, "canLook"), 10), 4.9f, 5.1f);
        Assert.True(Distance(v, v.target) < 0.01f);
    }

    [Fact]
    public void EnemyHitFemaleCelebShootsAndTheVIPsDeathFailsTheMission()
    {
        EnemyHitFemaleCeleb h = Shooter();
        Assert.False(h.pistol.activeInHierarchy);
        h.hitfemaleTarget();
        Assert.True(h.pistol.activeInHierarchy && Flag(h, "canFire"));
        // The shot is heard about 1.4 seconds after firing starts. The VIP then dies and is
        // untagged, and the mission fails 3 seconds later.
        Assert.InRange(Until(() => Heard("enemyFire"), 3), 1.35f, 1.45f);
        Assert.True(Heard("civilDie") && Flag(h.vipMan.transform, "canDie"));
        Assert.Equal("Untagged", h.vipMan.tag);
        Assert.InRange(Until(Failed, 5), 2.9f, 3.1f);
    }

    [Theory]
    [InlineData("CivilResponse", true)]
    [InlineData("VIPResponse", false)]
    [InlineData("IdlecivilResponse", false)]
    public void CivilBehaviorKillsAndBleedsAndOnlyACivilianFailsTheMission(string response, bool fails)
    {
        GameObject c = Walker("Civilian", "Civil");
        CivilBehavior b = c.AddComponent<CivilBehavior>();
        b.bloodOnGroung = Scenes.Make("Blood");
        Host.Step();
        // Each response is called by reflection with the civilian as both arguments. All three
        // responses untag the civilian and play its death, and blood appears about 2 seconds
        // later. Only CivilResponse fails the mission.
        typeof(CivilBehavior).GetMethod(response).Invoke(b, new object[] { c, c });
        Assert.Equal("Untagged", c.tag);
        Assert.True(Flag(c.transform, "canDie"));
        Assert.InRange(Until(() => GameObject.Find("Blood(Clone)") != null, 3), 1.9f, 2.1f);
        Host.Run(1.1f);
        Assert.Equal(fails, Failed());
        Assert.Equal(fails, Heard("missionFailed"));
    }

    [Fact]
    public void EnemyCrossFiringBlinksTheMuzzleFlash2To6TimesEvery1To3Seconds()
    {
        MeshRenderer flash = CrossFirer();
        Host.Run(2.9f);
        Assert.True(flash.enabled);
        // Starting on and ending off, n blinks give 2n - 1 changes, so 3 to 11 changes sampled
        // every 0.01 fits 2 to 6 blinks. At least 2 more changes within 3.5 seconds show the next
        // burst arriving.
        Assert.InRange(Flips(() => flash.enabled, 1, 0.01f), 3, 11);
        Assert.False(flash.enabled);
        Assert.True(Flips(() => flash.enabled, 3.5f, 0.01f) >= 2);
    }

    [Fact]
    public void EnemyEscapeDetectorFailsTheMission3SecondsAfterATerroristCar()
    {
        GameObject d = Scenes.Make("EscapeDetector");
        d.AddComponent<EnemyEscapeDetector>();
        d.SendMessage("OnTriggerEnter", Point("Car", "TerroristCar", 0, 0).AddComponent<BoxCollider>());
        Assert.InRange(Until(Failed, 5), 2.9f, 3.1f);
        Assert.True(Heard("missionFailed"));
    }

    [Theory]
    [InlineData(true, 5f)]
    [InlineData(false, 1f)]
    public void CollisionHandlerHoldsTheCarThenSendsItAlongRuntimePath2(bool canWait, float wait)
    {
        hoMove car = Car(canWait);
        // On entry the handler disables its own trigger and makes the car body kinematic. After 5
        // seconds with canCarWait, or 1 second without it, the car is set on RuntimePath2 from
        // point 0. Reaching P0 then raises currentPoint to 1.
        Assert.False(GameObject.Find("CarTrigger").GetComponent<BoxCollider>().enabled);
        Assert.True(car.GetComponentInChildren<Rigidbody>().isKinematic);
        Assert.InRange(Until(() => car.currentPoint == 0, 6), wait - 0.1f, wait + 0.1f);
        Assert.Same(Find<CollisionHandler>("CarTrigger").RuntimePath2, car.pathContainer);
        Assert.True(Until(() => car.currentPoint == 1, 5) < 5);
    }

    [Fact]
    public void CivilRandomPositionBringsTheCiviliansAfter1Second()
    {
        Host.AddPrefab("Civilions/Civil1", Scenes.Make("Civil1", null, "Civil"));
        Host.AddPrefab("Civilions/Civil2", Scenes.Make("Civil2", null, "Civil"));
        Point("CivilBornPos", "CivilBornPos", 3, 4);
        Point("CivilBornPos", "CivilBornPos", 5, 6);
        CivilRandomPosition c = Scenes.Make("Civilians").AddComponent<CivilRandomPosition>();
        c.ReqCivils = 8;
        c.civilsInStock = 2;
        // About 1 second in, 8 objects tagged Civil exist, all clones of the two templates. They
        // stand at only two distinct x positions, one per born point.
        Assert.InRange(Until(() => GameObject.FindGameObjectsWithTag("Civil").Length == 8, 2), 0.95f, 1.1f);
        GameObject[] civils = GameObject.FindGameObjectsWithTag("Civil");
        Assert.Equal(new[] { "Civil1(Clone)", "Civil2(Clone)" }, civils.Select(g => g.name).Distinct().OrderBy(n => n));
        Assert.Equal(2, civils.Select(g => g.transform.position.x).Distinct().Count());
    }

    [Fact]
    public void AnimalsHealthDropsAndAtZeroUntagsKillsAndCountsTheEnemy()
    {
        AnimalsHealth h = Animal();
        h.Damage(25, "Enemy");
        // Damage 25 from 100 leaves 75 and keeps the tag. The next 75 reaches 0 and untags the
        // animal at once. A second later it is dead and stopped, with one death counted.
        Assert.Equal(75, h.currentHealth);
        Assert.Equal("Enemy", h.tag);
        h.Damage(75, "Enemy");
        Assert.Equal("Untagged", h.tag);
        Host.Run(1);
        Assert.True(Flag(h, "canDie") && h.GetComponent<NavMeshAgent>().speed == 0);
        Assert.Equal(1, AnimalsHealth.deathCounter);
    }

    [Fact]
    public void ShootPoliceManSoundsAt2SecondsAndDisableMeHidesAt10()
    {
        Scenes.Make("PoliceShot").AddComponent<ShootPoliceMan>();
        GameObject d = Scenes.Make("Disabled");
        d.AddComponent<DisableMe>();
        Assert.InRange(Until(() => Heard("enemyFire") && Heard("civilDie"), 3), 1.95f, 2.05f);
        // The shot sounds about 2 seconds in, and this Until starts there. Adding 8 more seconds
        // puts the hide at about 10.
        Assert.InRange(Until(() => !d.activeInHierarchy, 10), 7.95f, 8.05f);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void SelectedEnemyImageShowsTheUniformReplaceTerroristMaterialChose(int uniform)
    {
        SelectedEnemyImage s = null;
        Host.Build(() =>
        {
            Scenes.Make("Terrorist").AddComponent<ReplaceTerroristMaterial>();
            s = Scenes.Make("EnemyImage").AddComponent<SelectedEnemyImage>();
            s.gameObject.AddComponent<UITexture>();
            s.texArray = new[] { new Texture2D { name = "uniform1" }, new Texture2D { name = "uniform2" } };
        });
        // The random choice is overwritten before the next frame, and the image must show the
        // texture at that index.
        Object.FindObjectOfType<ReplaceTerroristMaterial>().randomTexture = uniform;
        Host.Step();
        Assert.Same(s.texArray[uniform], s.GetComponent<UITexture>().mainTexture);
    }
}
