/*
 * Checks melee damage, enemy chase behaviour, what killing a bystander pays, and when helicopter
 * bullets count as hits. Each test starts a fresh game with New at a career stage and spawns
 * enemies from the GameManager's prefabs. It then drives the game with scripted "wait", "touch",
 * "hold" and "release" commands through Do, and reads back health, flags, animations and saved
 * cash.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CombatTests
{
    /// <summary>
    /// Every spawn sits on the ground plane and faces negative z.
    /// </summary>
    static GameObject Spawn(GameObject prefab, float x, float z) =>
        Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.LookRotation(new Vector3(0, 0, -1)));

    [Fact]
    public void HandHitsEachEnemyKindAndBystanders()
    {
        New(0);
        var gm = Get<GameManager>("GameManager");
        Spawn(gm.Enemy1, 0, 10);
        Spawn(gm.Enemy2, 5, 10);
        Spawn(gm.Enemy3, 10, 10);
        // Lets the new enemies run for a moment before their isAttack flags are forced to false,
        // so a true flag later can only come from being hit.
        Do("wait 0.02");
        Get<Character1>("Enemy1(Clone)").isAttack = Get<Character2>("Enemy2(Clone)").isAttack = Get<Character3>("Enemy3(Clone)").isAttack = false;
        // Enemy1 is touched twice in the same instant, yet the assert expects a single blow's
        // damage, so the second touch must not count.
        Do("wait 0.6", "touch hand Enemy1(Clone)", "touch hand Enemy1(Clone)", "wait 0.6", "touch hand Enemy2(Clone)", "wait 0.6", "touch hand Enemy3(Clone)", "wait 0.3", "touch hand people0");
        // Health left after exactly one blow: with a Damage of 20, say, this is 80.
        int left = 100 - Get<PlayerHitBox>("hand").Damage;
        Assert.Equal((left, true), (Get<Character1>("Enemy1(Clone)").health, Get<Character1>("Enemy1(Clone)").isAttack));
        Assert.Equal((left, true), (Get<Character2>("Enemy2(Clone)").health, Get<Character2>("Enemy2(Clone)").isAttack));
        Assert.Equal((left, true), (Get<Character3>("Enemy3(Clone)").health, Get<Character3>("Enemy3(Clone)").isAttack));
        // A hit bystander must also start attacking and stop following its path.
        Assert.Equal((left, true, false), (Get<People>("people0").health, Get<People>("people0").isAttack1, Get<BezierMover>("people0").enabled));
    }

    [Fact]
    public void LevelTwoEnemyRunsThenWalksTowardThePlayer()
    {
        New(1);
        Do("touch Player teleport(Clone)");
        var player = Find("Player").transform;
        var gm = Get<GameManager>("GameManager");
        // Enemy2 starts 30 units ahead of the player on z. The five others start 40 units to the
        // side.
        var enemy = Spawn(gm.Enemy2, player.position.x, player.position.z + 30);
        var pairs = new[] { gm.Enemy1, gm.Enemy1, gm.Enemy2, gm.Enemy3, gm.Enemy3 };
        var others = System.Array.ConvertAll(pairs, e => Spawn(e, player.position.x - 40, player.position.z));
        Do("wait 1");
        Assert.All(others, o => Assert.True(o.GetComponent<Animation>().IsPlaying("run")));
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("run"));
        // After one second the enemy has closed 1.5 to 5 of the 30 units, and it is still running.
        Assert.InRange(Vector3.Distance(player.position, enemy.transform.position), 25, 28.5f);
        Do("wait 5");
        Assert.InRange(Vector3.Distance(player.position, enemy.transform.position), 1.5f, 15);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("walk"));
        Do("wait 13");
        // It finally stops about 1.5 units away and punches.
        Assert.InRange(Vector3.Distance(player.position, enemy.transform.position), 1.45f, 1.6f);
        Assert.True(enemy.GetComponent<Animation>().IsPlaying("punch"));
    }

    [Fact]
    public void BystanderWalksUntilHitThenChasesAndPaysOnDeath()
    {
        New(0);
        var person = Find("people0");
        Assert.True(person.GetComponent<Animation>().IsPlaying("walk"));
        // The 0.3 s wait comes before the first blow, and the one-second wait lets the hit
        // bystander start running.
        Do("wait 0.3", "touch hand people0", "wait 1");
        Assert.True(person.GetComponent<Animation>().IsPlaying("run"));
        Assert.InRange(Vector3.Distance(Find("Player").transform.position, person.transform.position), 16, 19);
        Do("touch hand people0", "wait 0.04");
        // Unity's overloaded == reports a destroyed object as null even while the C# reference is
        // not null, which is why Assert.Null is not used here.
        Assert.True(person == null);
        Assert.NotNull(Find("ragdoll(Clone)"));
        // Killing the bystander pays 50, which is both saved under "CASH" and shown in the Money
        // text.
        Assert.Equal((50, "50"), (PlayerPrefs.GetInt("CASH"), Get<UnityEngine.UI.Text>("Money").text));
    }

    [Fact]
    public void HelicopterBulletsHitOnlyAfterTheirFirstFlight()
    {
        New(4);
        // The enemy is placed far from the helicopter, so only the scripted touches can hit it.
        var enemy = Spawn(Get<GameManager>("GameManager").Enemy1, 3000, 300).GetComponent<Character1>();
        Do("hold Fire1", "wait 0.04", "release Fire1");
        Assert.Equal("MuzzlePoint", Find("muzzleFX(Clone)").transform.parent.gameObject.name);
        Do("touch Bullet(Clone) Enemy1(Clone)");
        // A bullet touching the enemy right after firing does no damage.
        Assert.Equal(100, enemy.health);
        Do("wait 0.5", "touch Bullet(Clone) Enemy1(Clone)");
        // Half a second later the same touch deals 20 and destroys the bullet.
        Assert.Equal(80, enemy.health);
        Assert.Null(Find("Bullet(Clone)"));

        Do("hold Fire1", "wait 2", "release Fire1", "wait 0.2", "touch Bullet(Clone) Building");
        // A bullet hitting a building leaves a Fire effect parented to that building. After 2.5 s
        // both that fire and the muzzle flash are gone.
        Assert.Equal("Building", Find("Fire(Clone)").transform.parent.gameObject.name);
        Do("wait 2.5");
        Assert.Null(Find("Fire(Clone)"));
        Assert.Null(Find("muzzleFX(Clone)"));
    }
}
