/*
 * Plays each mission from its starting stage to its reward. New(n) saves n as "Career", and the
 * scene builds that stage with the player at startPOSn. Completes checks the payout text, the
 * saved cash and next career stage, and the reload about five seconds later that puts the player
 * at the next stage's start. Beats lands two hand blows, spaced past the hand's cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests
{
    /// <summary>The reward shows, is paid and the stage saved; 5 s later scene 1 loads at that stage.</summary>
    static void Completes(int cash, int career)
    {
        // For example, cash 100 gives "Mission Successful\n $100".
        Assert.Equal("Mission Successful\n $" + cash, Get<Text>("Information").text);
        Assert.Equal($"{cash}", Get<Text>("Money").text);
        Assert.Equal((cash, career), (PlayerPrefs.GetInt("CASH"), PlayerPrefs.GetInt("Career")));
        var scene = Find("GameManager");
        Do("wait 4.9");
        Assert.False(scene == null);
        // The scene is still alive at 4.9 s and gone by 5.02 s, so the reload falls between those
        // times.
        Do("wait 0.12");
        Assert.True(scene == null);
        Assert.Equal(At("startPOS" + career), At("Player"));
    }

    /// <summary>Two blows of the hand, each after the hand's half-second cooldown.</summary>
    static void Beats(string enemy) => Do("wait 0.6", $"touch hand {enemy}", "wait 0.6", $"touch hand {enemy}", "wait 0.04");

    [Fact]
    public void StageStartPlacesThePlayerAndTheStage()
    {
        New(0);
        Assert.Equal(At("startPOS0"), At("Player"));
        Assert.Equal(At("teleportPOS0"), At("teleport(Clone)"));
        Assert.True(Find("ControlsInstruction").activeSelf && Find("minimapDestination").activeSelf && Find("people0").activeSelf);
        // Stage 0 keeps the later stages' bystander, car, helicopter and pause panel hidden.
        Assert.False(Find("people4").activeSelf || Find("car3").activeSelf || Find("HelliCopter").activeSelf || Find("PausePanel").activeSelf);
        Assert.Equal(("0", 100f), (Get<Text>("Money").text, Get<Slider>("playerHealth").value));
        Assert.True(Get<AudioSource>("InGame").isPlaying);

        New(5);
        Assert.Equal(At("startPOS5"), At("Player"));
        Assert.Null(Find("teleport(Clone)"));
        Assert.True(Find("HelliCopter").activeSelf && Find("car3").activeSelf && Find("people4").activeSelf);
        // Stage 5 shows the vehicles, but has no destination marker, controls hint or teleport.
        Assert.False(Find("Block").activeSelf || Find("minimapDestination").activeSelf || Find("ControlsInstruction").activeSelf);

        New(6);
        // Stage 6 has no start marker of its own, so the player stays at the origin.
        Assert.Equal("(0.00, 0.00, 0.00)", At("Player"));
        Assert.Null(Find("teleport(Clone)"));
    }

    [Fact]
    public void MissionOneDrivesTheCarToTheMarker()
    {
        New(0);
        // A car touching the marker does not start the mission: LevelNumber stays 0.
        Do("touch AICar teleport(Clone)");
        Assert.Equal(0, GameScene.LevelNumber);
        Do("touch Player teleport(Clone)");
        // Starting the mission moves both the player and the mission car to that mission's
        // positions.
        Assert.Equal((At("PlayerPOSs0"), At("carPOSs0")), (At("Player"), At("car1(Clone)")));
        Assert.True(Find("MissionIntros0").activeSelf && Get<AudioSource>("InMission").isPlaying);
        Assert.Equal(Find("Arrow(Clone)").transform, bl_MiniMapItem.TarGet);
        Do("touch Player car1(Clone)", "click GameScene EnterCar", "wait 0.2");
        // Getting into the car removes the guide arrow and moves the marker to the destination.
        Assert.Null(Find("Arrow(Clone)"));
        Assert.Equal(At("Destinations0"), At("teleport(Clone)"));
        Do("touch car1(Clone) teleport(Clone)");
        Completes(100, 1);
    }

    [Fact]
    public void MissionTwoBeatsOneEnemy()
    {
        New(1);
        // Again, only the player touching the marker starts the mission.
        Do("touch AICar teleport(Clone)");
        Assert.Equal(0, GameScene.LevelNumber);
        Do("touch Player teleport(Clone)");
        Beats("Enemy1(Clone)");
        Assert.Null(Find("Enemy1(Clone)"));
        Assert.NotNull(Find("ragdoll(Clone)"));
        Assert.Equal(At("Destinations1"), At("teleport(Clone)"));
        Do("touch Player teleport(Clone)");
        Completes(200, 2);
    }

    [Fact]
    public void MissionThreeBeatsTwoEnemies()
    {
        New(2);
        // Mission three starts when car3 touches the marker, not the player.
        Do("touch car3 teleport(Clone)");
        Assert.Equal(3, GameScene.LevelNumber);
        Beats("Enemy1(Clone)");
        Assert.Equal(1, GameManager.EnemyLeft);
        // The destination marker only appears once both enemies are beaten.
        Assert.Null(Find("teleport(Clone)"));
        Beats("Enemy3(Clone)");
        Assert.Equal(At("Destinations2"), At("teleport(Clone)"));
        Do("touch Player teleport(Clone)");
        Completes(1000, 3);
    }

    [Fact]
    public void MissionFourFliesThroughTheRings()
    {
        New(3);
        int called = 0;
        // Counts every CheckpointActivated event across the six rings.
        for (int i = 0; i < 6; i++) Get<Checkpoint>("ring" + i).CheckpointActivated += () => called++;
        Do("touch Player teleport(Clone)");
        Assert.Equal(At("carPOSs1"), At("HelliCopter"));
        Do("touch Player HelliCopter", "click GameScene EnterHelli");
        Assert.True(Find("Arrow").activeSelf);
        for (int i = 0; i < 5; i++) Do($"touch HelliCopter ring{i}");
        Assert.Equal(1, GameManager.ringsLeft);
        // The marker stands at Destinations0 with one ring left, but touching it does not complete
        // the mission: Career stays 3.
        Assert.Equal(At("Destinations0"), At("teleport(Clone)"));
        Do("touch HelliCopter teleport(Clone)");
        Assert.Equal(3, PlayerPrefs.GetInt("Career"));
        Do("touch HelliCopter ring5");
        Assert.Equal(0, GameManager.ringsLeft);
        Assert.Equal(6, called);
        // A ring that has already been passed, and a ring touched by the player instead of the
        // helicopter, must not lower the count.
        Do("touch HelliCopter ring5", "touch Player ring0");
        Assert.Equal(0, GameManager.ringsLeft);
        Assert.Equal(At("Destinations3"), At("teleport(Clone)"));
        Do("touch HelliCopter teleport(Clone)");
        Completes(1200, 4);

        New(0);
        GameManager.ringsLeft = 6;
        Find("HelliCheckPoints").SetActive(true);
        Do("touch HelliCopter ring0");
        // Outside mission four, a ring touched by the helicopter neither counts nor sets
        // M4Support.
        Assert.Equal(6, GameManager.ringsLeft);
        Assert.False(GameScene.M4Support);
    }

    [Fact]
    public void MissionFiveBeatsTwoArmedEnemies()
    {
        New(4);
        Do("touch Player teleport(Clone)", "wait 0.04");
        // Counts the scene objects named Gun that are active in the hierarchy. One is expected for
        // each armed enemy.
        Assert.Equal(2, System.Linq.Enumerable.Count(Engine.Scene, o => o.name == "Gun" && o.activeInHierarchy));
        Assert.True(Get<Animation>("Enemy1(Clone)").IsPlaying("shoot") && Get<Animation>("Enemy3(Clone)").IsPlaying("shoot"));
        Beats("Enemy1(Clone)");
        Beats("Enemy3(Clone)");
        Assert.Equal(At("Destinations4"), At("teleport(Clone)"));
        Do("touch Player teleport(Clone)");
        Completes(2000, 5);
    }
}
