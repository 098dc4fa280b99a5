/*
 * Exercises the side branches of the character scripts on the scene that Characters builds.
 * Covered cases are a golden bullet freezing and then releasing each character, the random first
 * target, a walk sent mid-sequence, untagged or dead characters that must stay idle, the cancel
 * calls, hit reactions and a destroyed car. Each test runs the Host forward with Host.Run or
 * Until. It then reads Animator flags, agent values, positions, logged lines and whether a
 * GameOverClick has appeared.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class CharacterBranchTests : Characters
{
    [Theory]
    [InlineData("EnemyAI")]
    [InlineData("EnemyHideandSeek")]
    [InlineData("SuiciderEnemy")]
    [InlineData("SuiciderType2Enemy")]
    [InlineData("EnemyHitFemaleCeleb")]
    public void AGoldenBulletFreezesTheCharacter(string character)
    {
        // Loading level 4 again brings back the level's own Enemy, which the Characters
        // constructor destroyed.
        if (character == "EnemyAI") Load(4);
        // The flag is static, so the test sets it before the character is found or built and
        // clears it again below.
        golden_bullet_mover.is_golden_bullet = true;
        Component c = character == "EnemyAI" ? Find<EnemyAI>("Enemy") : character == "EnemyHideandSeek" ? Hider()
            : character == "SuiciderEnemy" ? Bomber() : character == "SuiciderType2Enemy" ? Carrier() : (Component)Shooter();
        if (c is EnemyHitFemaleCeleb h) h.hitfemaleTarget();
        Host.Run(45);
        Assert.False(Failed());
        Assert.True(c.GetComponent<Animator>().speed <= 0.1f);
        golden_bullet_mover.is_golden_bullet = false;
        Host.Step();
        Assert.Equal(1f, c.GetComponent<Animator>().speed);
        Assert.True(c.GetComponent<NavMeshAgent>().speed > 0.01f);
    }

    /// <summary>
    /// The scene keeps its two EnemyTarget points. Eight fresh walkers must between them pick both
    /// as a first destination and nothing else, giving a count of exactly 2.
    /// </summary>
    [Theory]
    [InlineData(typeof(EnemyAI))]
    [InlineData(typeof(SuiciderEnemy))]
    [InlineData(typeof(SuiciderType2Enemy))]
    [InlineData(typeof(SimplePetroling))]
    public void AnyEnemyTargetCanBeTheFirst(System.Type character)
    {
        var firsts = new System.Collections.Generic.HashSet<Vector3>();
        for (int i = 0; i < 8; i++)
        {
            GameObject g = Walker("Walker", "Enemy");
            g.AddComponent(character);
            Host.Step();
            firsts.Add(g.GetComponent<NavMeshAgent>().destination);
        }
        Assert.Equal(2, firsts.Count);
    }

    // The walk is asked for between frames, so the next frame's arrival check finds its path pending.
    [Theory]
    [InlineData("VIP", "followTarget", "canLook", "VipTarget")]
    [InlineData("Bomber", "setTarget4Blast", "canDie", "BlastDest")]
    [InlineData("Carrier", "setTarget4Blast", "canDie", "BlastDest")]
    public void AWalkArrivesOnlyAtItsNewDestination(string character, string walk, string arrived, string destination)
    {
        MonoBehaviour c = character == "VIP" ? Vip("Civil") : character == "Bomber" ? Bomber() : (MonoBehaviour)Carrier();
        Host.Step();
        Until(() => character == "VIP" || Flag(c, "canLook"), 30);
        // Dropping the character's pending Invoke calls leaves the walk sent next as the only
        // thing moving it.
        c.CancelInvoke();
        c.SendMessage(walk);
        Until(() => Flag(c, arrived), 60);
        Assert.True(Distance(c, GameObject.Find(destination)) < 0.1f);
    }

    [Fact]
    public void AnUntaggedSuiciderEnemyDoesNotGoOnToBlast()
    {
        SuiciderEnemy s = Bomber();
        Until(() => Flag(s, "canLook"), 5);
        s.tag = "Untagged";
        Host.Run(20);
        Assert.False(Flag(s, "canRun") || Heard("blast") || Failed());
    }

    [Fact]
    public void ADeadCarrierNeitherPlacesTheBriefcaseNorFails()
    {
        SuiciderType2Enemy s = Carrier();
        Until(() => Flag(s, "canLook"), 20);
        s.GetComponent<EnemyBehavior>().isDied = true;
        Host.Run(30);
        Assert.NotSame(s.briefcaseRoot, s.bag.transform.parent);
        Assert.False(Flag(s, "canRun") || Heard("blast") || Failed());
    }

    [Fact]
    public void TerrorisMoveLeavesAnUntaggedCarrierIdle()
    {
        SuiciderType2Enemy s = Carrier();
        s.tag = "Untagged";
        Host.Run(20);
        Assert.False(s.enabled || Flag(s, "canWalk"));
    }

    [Fact]
    public void EnemyCrossFiringStopsOnceUntagged()
    {
        MeshRenderer flash = CrossFirer();
        Host.Run(4);
        flash.transform.parent.tag = "Untagged";
        Assert.Equal(0, Flips(() => flash.enabled, 6));
    }

    [Fact]
    public void VIPAIStaysWhenNotTaggedCivil()
    {
        VIPAI v = Vip("Untagged");
        Host.Run(15);
        Assert.False(Flag(v, "canWalk"));
        Assert.Equal(Vector3.zero, v.transform.position);
    }

    [Theory]
    [InlineData("cancelAllInvoke", false)]
    [InlineData("cancelPreviousInvokes", true)]
    public void EnemyHideandSeekCancelsDropOrKeepTheArrivalCheck(string cancel, bool fails)
    {
        EnemyHideandSeek h = Hider();
        Host.Run(8.5f);
        h.SendMessage(cancel);
        Assert.True(Until(() => Distance(h, GameObject.Find("EnemyTarget_1")) < 0.3f, 20) < 20);
        Host.Run(1);
        // cancelAllInvoke drops the arrival check, so reaching EnemyTarget_1 no longer fails the
        // mission. cancelPreviousInvokes keeps the check, and the mission fails within a second of
        // arrival.
        Assert.Equal(fails, Failed());
    }

    /// <summary>
    /// With maximumHealth 100, damage 25 leaves 75 and the animal reacts, while 26 leaves 74 and it
    /// does not. A reacting animal holds its x for 0.85 seconds and then moves at 8. Otherwise it
    /// keeps walking toward x 100 at 3.5.
    /// </summary>
    [Theory]
    [InlineData(25, true)]
    [InlineData(26, false)]
    public void AnimalsHealthHitReactionOnlyAt75OrMore(int damage, bool reacts)
    {
        AnimalsHealth h = Animal();
        h.Damage(damage, "Enemy");
        float x = h.transform.position.x;
        Host.Run(0.85f);
        Assert.Equal(reacts, Flag(h, "getHit"));
        Assert.Equal(reacts, h.transform.position.x == x);
        Host.Run(0.1f);
        Assert.Equal(reacts ? 8f : 3.5f, h.GetComponent<NavMeshAgent>().speed);
    }

    /// <summary>
    /// With canWait the handler holds the car 5 seconds before starting it. Because the car is
    /// destroyed first, no "moves along" line may appear within 6 seconds.
    /// </summary>
    [Fact]
    public void CollisionHandlerLeavesACarDestroyedWhileItWaits()
    {
        hoMove car = Car(true);
        Object.Destroy(car.gameObject);
        Host.Run(6);
        Assert.False(Said("moves along"));
    }
}
