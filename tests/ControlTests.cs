/*
 * Checks how the game reacts to failure, completion, enemy blows and the pause menu.
 * GameManager.isFail and isComplete are static requests that the game acts on within a frame, and
 * setting one again triggers the response again. The ad services are fakes: their ready and
 * available flags choose which one may show, their shown counters record each ad shown, and New
 * resets all of them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;
using Xunit;
using static Play;

public class ControlTests
{
    /// <summary>
    /// Reads the object's own active flag, whatever state its parents are in.
    /// </summary>
    static bool Active(string name) => Find(name).activeSelf;

    [Fact]
    public void FailRequestStopsTheControlsAndShowsRestart()
    {
        New(0);
        Advertisement.ready = true;
        GameManager.isFail = true;
        Do("wait 0.02");
        Assert.True(Get<AudioSource>("fail").isPlaying && Active("restart"));
        Assert.False(Active("PlayerController") || Active("CarController") || Active("HelliController"));
        // Only Unity Ads is ready, so the failure shows one Unity ad.
        Assert.Equal((1, 0), (Advertisement.shown, HZInterstitialAd.shown));
        HZInterstitialAd.available = true;
        GameManager.isFail = true;
        Do("wait 0.02");
        // With Heyzap now available, the second failure goes to Heyzap while the Unity count stays
        // at 1.
        Assert.Equal((1, 1), (Advertisement.shown, HZInterstitialAd.shown));
    }

    [Fact]
    public void EnemyBlowsLowerHealthUntilDeath()
    {
        New(1);
        Advertisement.ready = HZInterstitialAd.available = true;
        // The fist touch that lands right after the mission starts does no damage.
        Do("touch Player teleport(Clone)", "touch fist Player");
        Assert.Equal(100, GameManager.health);
        Do("wait 0.5", "touch fist Player");
        // A later blow takes 5, and the health slider mirrors GameManager.health.
        Assert.Equal((95, 95f), (GameManager.health, Get<Slider>("playerHealth").value));
        Assert.False(Active("restart"));
        while (GameManager.health > 1) Do("wait 0.5", "touch fist Player");
        Do("wait 0.04");
        // The loop stops once health is 1 or less, and health must end at exactly 1, not 0, with
        // restart shown.
        Assert.Equal((1, 1f), (GameManager.health, Get<Slider>("playerHealth").value));
        Assert.True(Active("restart"));
        // Both ad services are ready here, but the death shows only a Heyzap ad.
        Assert.Equal((0, 1), (Advertisement.shown, HZInterstitialAd.shown));
        Assert.True(Get<Animation>("Enemy1(Clone)").IsPlaying("idle"));
    }

    [Fact]
    public void CompleteTriesUnityAdsFirst()
    {
        New(0);
        Advertisement.ready = HZInterstitialAd.available = true;
        GameManager.isComplete = true;
        Do("wait 0.02");
        // With both services ready, completion shows the Unity ad.
        Assert.Equal((1, 0), (Advertisement.shown, HZInterstitialAd.shown));
        Advertisement.ready = false;
        GameManager.isComplete = true;
        Do("wait 0.02");
        // Once Unity is no longer ready, completion falls back to Heyzap.
        Assert.Equal((1, 1), (Advertisement.shown, HZInterstitialAd.shown));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        New(0);
        var banners = admob.Admob.Instance().banners;
        Do("touch Player teleport(Clone)", "click GameManager PAUSE");
        // Pausing freezes time, shows a Unity ad and adds the "pauseR" banner.
        Assert.Equal((0f, 1), (Time.timeScale, Advertisement.shown));
        Assert.Contains("pauseR", banners);
        Assert.True(Active("PausePanel"));
        Do("wait 6");
        // The mission intro is still up after 6 s because time is frozen, so its timer only runs
        // while unpaused.
        Assert.True(Active("MissionIntros0"));
        Do("click GameManager RESUME");
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(banners);
        Assert.False(Active("PausePanel"));
        Do("wait 5");
        Assert.False(Active("MissionIntros0"));

        // The reference is kept so the test can detect the reload: the old GameManager is
        // destroyed when the scene reloads.
        var scene = Find("GameManager");
        Do("click GameManager PAUSE", "click GameManager Restart", "wait 0.02");
        Assert.True(scene == null);
        Assert.Equal((1, 1f), (Engine.loadedScene, Time.timeScale));
        Assert.Empty(banners);

        Menu.GameStart = true;
        Do("click GameManager PAUSE", "click GameManager HOME");
        Assert.Equal(0, Engine.loadedScene);
        Assert.False(Menu.GameStart);
        Assert.Empty(banners);
        // Going home loads scene 0, clears the GameStart flag and leaves no objects from the game
        // scene.
        Assert.Empty(Engine.Scene);

        New(0);
        Do("click GameManager onHome");
        Assert.Equal(0, Engine.loadedScene);
    }
}
