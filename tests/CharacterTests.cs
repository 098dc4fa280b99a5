using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The example's level scene (UI Root, SoundHandler, camera, two EnemyTarget points), its EnemyAI enemy removed.
public abstract class Characters : Play
{
    readonly StringWriter log = new StringWriter();

    protected Characters()
    {
        Console.SetOut(log);
        Load(4);
        Mission(1, 1);
        Object.Destroy(GameObject.Find("Enemy"));
        Host.Step();
    }

    protected bool Heard(string sound) { return log.ToString().Contains("[sound] " + sound); }

    protected static bool Failed() { return GameObject.Find("UI Root").GetComponentInChildren<GameOverClick>() != null; }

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
        for (; t < seconds && !done(); t += 1f / 30f) Host.Step();
        return t;
    }

    protected static int Flips(Func<bool> value, float seconds, float dt = 0.1f)
    {
        int flips = 0;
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
            s.enabled = false;
            s.blastDEST = Point("BlastDest", "Untagged", 10, 5);
            s.bloodOnGroung = Scenes.Make("Blood");
            s.bag = Scenes.Make("Bag", g);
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
}

public class CharacterTests : Characters
{
    [Fact]
    public void EnemyAIWalksToATargetAndFailsTheMissionThere()
    {
        Load(4);
        EnemyAI enemy = Find<EnemyAI>("Enemy");
        Assert.True(Flag(enemy, "canWalk"));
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
        Assert.InRange(Until(Failed, 20), 13.7f, 14.1f);
        Assert.True(Distance(h, GameObject.Find("EnemyTarget_1")) < 0.3f);
        Assert.True(h.civilian.transform.position.x > 8f);
    }

    [Fact]
    public void SuiciderEnemyLooksRoundThenWalksToBlastDestAndExplodes()
    {
        SuiciderEnemy s = Bomber();
        Until(() => Flag(s, "canLook"), 5);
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
        Assert.True(Until(() => Distance(p, a) < 5, 40) < 40 && Until(() => Distance(p, b) < 5, 40) < 40);
        Assert.True(Flag(p, "canAlert"));
        p.StopchangeDestination();
        Vector3 at = p.transform.position;
        p.canHide();
        Assert.True(Flag(p, "CanHide") && p.muzzle.activeInHierarchy);
        Assert.Equal(4.14f, p.GetComponent<BoxCollider>().size.y);
        Assert.True(Flips(() => Flag(p, "CanHide"), 20) >= 3);
        p.cancelAll();
        Assert.Equal(0, Flips(() => Flag(p, "CanHide"), 10));
        Assert.Equal(at, p.transform.position);
    }
}
