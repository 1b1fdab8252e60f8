/*
 * Covers getting into and out of vehicles, waypoint following and the share button. Entry zones
 * show an enter button and record the vehicle and its exit point in GameScene's static fields.
 * Entering and leaving then swap the active player, cameras, controllers, minimap target and the
 * vehicle's path mover. A recording fake stands in for the Android bridge, so the share test can
 * inspect the calls made on the intent.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static Play;

public class VehicleTests
{
    [Fact]
    public void ZonesShowTheEnterButtonsAndRegister()
    {
        New(3);
        var car = Get<CheckingWork>("car3");
        var helli = Get<CheckingWorkHelli>("HelliCopter");
        Assert.False(car.carEnter.gameObject.activeSelf || helli.helliEnter.gameObject.activeSelf);
        Do("touch Player car3");
        Assert.True(car.carEnter.gameObject.activeSelf);
        // While the player stands in a car's zone, the car stops following its path.
        Assert.False(car.GetComponent<BezierMover>().enabled);
        Assert.Equal((car.gameObject, car.EXIT_position), (GameScene.car, GameScene.exitPosition));
        Do("leave Player car3");
        Assert.False(car.carEnter.gameObject.activeSelf);
        Assert.True(car.GetComponent<BezierMover>().enabled);
        Do("touch Player HelliCopter");
        Assert.True(helli.helliEnter.gameObject.activeSelf);
        Assert.Equal((helli.gameObject, helli.EXIT_position), (GameScene.Helli, GameScene.exitPosition));
        Do("leave Player HelliCopter");
        Assert.False(helli.helliEnter.gameObject.activeSelf);
        // Leaving the helicopter's zone hides the button but keeps it registered in
        // GameScene.Helli.
        Assert.Equal(helli.gameObject, GameScene.Helli);

        New(0);
        Do("touch Player teleport(Clone)", "wait 0.02");
        var mission = Get<CheckingWork>("car1(Clone)");
        // The mission car is registered as soon as the mission starts, before the player touches
        // it.
        Assert.Equal((mission.gameObject, mission.EXIT_position), (GameScene.car, GameScene.exitPosition));
        Do("touch Player car1(Clone)", "leave Player car1(Clone)");
        // Leaving the mission car's zone does not restart its path mover, unlike car3.
        Assert.False(mission.GetComponent<BezierMover>().enabled);
    }

    [Fact]
    public void EnterAndExitTheCarAndTheHelicopter()
    {
        New(3);
        var car = Find("car3");
        Do("touch Player car3", "click GameScene EnterCar");
        Assert.False(Find("Player").activeSelf || Find("playerCam").activeSelf || Find("PlayerController").activeSelf);
        Assert.True(Find("camFollow").activeSelf && Find("CarController").activeSelf);
        // Both the follow camera and the minimap now track the car.
        Assert.Equal((car.transform, car), (FollowTargetCamera.Target, bl_MiniMap.TARGET));
        Assert.True(car.GetComponent<CarUserControl>().enabled && car.GetComponent<CarAudio>().enabled && car.GetComponent<CarController>().enabled);
        Assert.False(car.GetComponent<BezierMover>().enabled);
        car.transform.position = new Vector3(500, 0, 500);
        Do("click GameScene ExitCar");
        // The player exits 3 units along negative x from the car: a car at (500, 0, 500) puts the
        // player at (497, 0, 500).
        Assert.Equal("(497.00, 0.00, 500.00)", At("Player"));
        Assert.True(Find("Player").activeSelf && Find("playerCam").activeSelf && Find("PlayerController").activeSelf);
        Assert.False(Find("camFollow").activeSelf || Find("CarController").activeSelf || car.GetComponent<CarController>().enabled);
        Assert.True(car.GetComponent<BezierMover>().enabled);
        Assert.Equal(Find("Player"), bl_MiniMap.TARGET);

        Do("touch Player HelliCopter", "click GameScene EnterHelli");
        Assert.True(Find("HelliController").activeSelf && Find("camFollow").activeSelf);
        Assert.False(Find("Player").activeSelf);
        Assert.Equal(Find("HelliCopter").transform, FollowTargetCamera.Target);
        Do("click GameScene ExitHelli");
        // The helicopter exit uses the EXIT_position object instead of an offset from the vehicle.
        Assert.Equal(At("EXIT_position"), At("Player"));
        Assert.False(Find("HelliController").activeSelf);
        Assert.Equal(Find("Player"), bl_MiniMap.TARGET);

        New(0);
        Do("touch Player teleport(Clone)", "touch Player car1(Clone)", "click GameScene EnterCar", "click GameScene ExitCar");
        // After exiting, the mission car stays parked instead of resuming its path.
        Assert.False(Get<BezierMover>("car1(Clone)").enabled);
    }

    [Fact]
    public void WaypointHandsACarItsNextTarget()
    {
        New(0);
        Do("touch AICar Waypoint0");
        // A car reaching a waypoint gets the following waypoint as its next target.
        Assert.Equal(Find("Waypoint1").transform, Get<CarAIControl>("AICar").target);
    }

    [Fact]
    public void ShareHandsTheIntentToTheActivity()
    {
        New(0);
        var activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        Do("click Share shareText");
        // The fake records every call on the activity. Sharing must end with startActivity,
        // passing the intent as its first argument.
        var (method, args) = activity.calls[^1];
        Assert.Equal("startActivity", method);
        var intent = (AndroidJavaObject)args[0];
        Assert.Equal("android.content.Intent", intent.className);
        // The intent is set up in this order: action, MIME type, subject, then text.
        Assert.Equal(new[] { "setAction ACTION_SEND", "setType text/plain", "putExtra EXTRA_SUBJECT", "putExtra EXTRA_TEXT" },
            intent.calls.ConvertAll(c => c.method + " " + c.args[0]));
        Assert.NotEmpty((string)intent.calls[2].args[1]);
        // The shared text must begin with the store page address for the app.
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", (string)intent.calls[3].args[1]);
    }
}
