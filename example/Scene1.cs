// The start's scene: builds scene 1 in code as the Inspector would wire it. Objects are named after
// the field that holds them (array items: name and index); prefabs are marked as assets.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

public static class Scene1
{
    /// <summary>Registers the builder as scene 1, loads it and runs the first frame.</summary>
    public static void Play()
    {
        // The builder must be registered before Load, which looks it up by index. The frame then
        // gives each enabled script on an active object its Start, FixedUpdate and Update.
        Engine.OnLoad(1, Build);
        Engine.Load(1);
        Engine.Frame();
    }

    /// <summary>
    /// The parent is set before the position: SetParent keeps world coordinates and the position
    /// setter works in world space, so x and z are world positions even for children. y is always
    /// 0.
    /// </summary>
    static GameObject O(string name, float x = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.SetParent(parent?.transform);
        o.transform.position = new Vector3(x, 0, z);
        o.SetActive(active);
        return o;
    }

    static T C<T>(string name, float x = 0, float z = 0, GameObject parent = null, bool active = true) where T : Component =>
        O(name, x, z, parent, active: active).AddComponent<T>();

    /// <summary>
    /// Items are named name plus index, as "startPOS0" to "startPOS5"; only x and z of the position
    /// function are used.
    /// </summary>
    static GameObject[] Row(string name, int count, Func<int, Vector3> at) =>
        Enumerable.Range(0, count).Select(i => O(name + i, at(i).x, at(i).z)).ToArray();

    /// <summary>Each animation clip field holds the clip of its own name.</summary>
    static void Clips(object c)
    {
        // Reflection stores each clip name in the field of the same name, so the component's type
        // must declare all eight as public fields. GetField gives null for a missing one, and
        // SetValue on that null throws.
        foreach (var clip in new[] { "idle", "walk", "run", "punch", "cross_punch", "kick", "jump", "shoot" })
            c.GetType().GetField(clip).SetValue(c, clip);
    }

    static GameObject Car(string name, float x, float z, GameObject playerControl, GameObject carControl)
    {
        var car = O(name, x, z, tag: "CAR");
        var work = car.AddComponent<CheckingWork>();
        car.AddComponent<CarUserControl>();
        car.AddComponent<CarAudio>();
        car.AddComponent<CarController>();
        car.AddComponent<BezierMover>();
        (work.playerControl, work.carControl) = (playerControl, carControl);
        // The exit point sits 3 units toward -x of the car in world terms, as a child that moves
        // with the car.
        work.EXIT_position = O("EXIT_position", x - 3, z, car).transform;
        work.carEnter = C<Button>("carEnter", x, z, car);
        return car;
    }

    static GameObject Enemy<T>(string name, string tag, GameObject player, GameObject ragdoll) where T : Component
    {
        // Only the root is marked as an asset; its children leave the scene too, since inScene and
        // activeInHierarchy follow the parent chain.
        var enemy = Engine.Asset(O(name, tag: tag));
        enemy.AddComponent<Animation>();
        enemy.AddComponent<BoxCollider>();
        // The three enemy types are set up alike through dynamic, so player, ragdoll and Gun must
        // be members of each T with those names, or the assignment fails at run time.
        dynamic c = enemy.AddComponent<T>();
        Clips(c);
        (c.player, c.ragdoll, c.Gun) = (player.transform, ragdoll, O("Gun", parent: enemy, active: false));
        var fist = C<EnemyHitBox>("fist", parent: enemy);
        fist.gameObject.AddComponent<BoxCollider>();
        (fist.kick, fist.punch) = (fist.gameObject.AddComponent<AudioSource>(), fist.gameObject.AddComponent<AudioSource>());
        return enemy;
    }

    public static void Build()
    {
        var gm = C<GameManager>("GameManager");
        var gs = C<GameScene>("GameScene");
        (gm.compleet, gm.fail, gm.InGame, gm.InMission) = (C<AudioSource>("compleet"), C<AudioSource>("fail"), C<AudioSource>("InGame"), C<AudioSource>("InMission"));
        // Chained assignment: the GameScene field and the GameManager field hold the same object,
        // and likewise in the lines below.
        gs.playerControl = gm.PlayerController = O("PlayerController");
        gs.carControl = gm.CarController = O("CarController");
        gs.HelliControl = gm.HelliController = O("HelliController");
        gm.minimapDestination = O("minimapDestination", active: false);
        gm.PausePanel = O("PausePanel");
        gm.ControlsInstruction = O("ControlsInstruction", active: false);
        gs.Information = gm.Information = C<Text>("Information");
        gm.Money = C<Text>("Money");
        gm.playerHealth = C<Slider>("playerHealth");
        gm.MissionIntros = Row("MissionIntros", 5, i => default);
        gm.restart = O("restart", active: false);
        gm.levelcompletePanel = O("levelcompletePanel", active: false);
        gs.playerCam = C<Camera>("playerCam");
        gs.camFollow = O("camFollow");
        gs.camFollow.AddComponent<FollowTargetCamera>();

        // Prefabs.
        var ragdoll = gm.ragdoll = Engine.Asset(O("ragdoll"));
        gs.teleport = gm.teleport = Engine.Asset(O("teleport"));
        gm.teleport.AddComponent<Teleprt_Script>();
        gm.teleport.AddComponent<BoxCollider>();
        gm.Arrow = Engine.Asset(O("Arrow"));
        // car1 and car2 are prefabs at the origin. When one is instantiated, the copy's
        // EXIT_position and carEnter point at the copy's own children, while playerControl and
        // carControl still point at the shared controllers.
        gm.car1 = Engine.Asset(Car("car1", 0, 0, gm.PlayerController, gm.CarController));
        gm.car2 = Engine.Asset(Car("car2", 0, 0, gm.PlayerController, gm.CarController));
        var bullet = Engine.Asset(O("Bullet")).AddComponent<Bullet>();
        bullet.gameObject.AddComponent<BoxCollider>();
        bullet.Fire = Engine.Asset(O("Fire"));

        // The player, with the hand that hits.
        var player = gs.player = gm.Player = O("Player", tag: "Player");
        player.AddComponent<BoxCollider>();
        // The player's hit box is a child named hand, with damage 50 and its own kick and punch
        // sounds.
        var hand = C<PlayerHitBox>("hand", parent: player);
        (hand.Damage, hand.kick, hand.punch) = (50, hand.gameObject.AddComponent<AudioSource>(), hand.gameObject.AddComponent<AudioSource>());
        // Each enemy type gets its own tag: Enemy, Enemy1 and Enemy2 for types 1, 2 and 3.
        gm.Enemy1 = Enemy<Character1>("Enemy1", "Enemy", player, ragdoll);
        gm.Enemy2 = Enemy<Character2>("Enemy2", "Enemy1", player, ragdoll);
        gm.Enemy3 = Enemy<Character3>("Enemy3", "Enemy2", player, ragdoll);

        // Each stage has its own stretch of the city, 1000 units apart along x.
        gm.startPOS = Row("startPOS", 6, i => new Vector3(1000 * i, 0, 0));
        gm.teleportPOS = Row("teleportPOS", 5, i => new Vector3(1000 * i, 0, 20));
        gm.PlayerPOSs = Row("PlayerPOSs", 5, i => new Vector3(1000 * i, 0, 100));
        // Car spots for stages 0 and 3, at x 10 and x 3010.
        gm.carPOSs = Row("carPOSs", 2, i => new Vector3(3000 * i + 10, 0, 100));
        gm.ArrowPOSs = Row("ArrowPOSs", 1, i => new Vector3(10, 0, 105));
        // The stage of each of the seven enemy spots: x is 1000 times the stage plus 5 per index,
        // so spot 0 is at 1000, spot 2 at 2010 and spot 6 at 4030.
        int[] enemyStage = { 1, 1, 2, 2, 2, 4, 4 };
        gm.EnemyPOSs = Row("EnemyPOSs", 7, i => new Vector3(1000 * enemyStage[i] + 5 * i, 0, 130));
        foreach (var e in gm.EnemyPOSs) e.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
        gm.RandomPosition = Row("RandomPosition", 2, i => new Vector3(500, 0, 50 * i));
        gs.Destinations = Row("Destinations", 5, i => new Vector3(1000 * i, 0, 500)).Select(d => d.transform).ToArray();
        // People 0 to 4 stand in stage 0 (x 0 to 40) and people 5 to 8 in stage 3 (x 3050 to
        // 3080), all at z -20.
        gm.people = Row("people", 9, i => new Vector3(1000 * (i < 5 ? 0 : 3) + 10 * i, 0, -20));
        foreach (var p in gm.people)
        {
            p.tag = "PUBLIC";
            p.AddComponent<Animation>();
            p.AddComponent<BezierMover>();
            p.AddComponent<BoxCollider>();
            var people = p.AddComponent<People>();
            Clips(people);
            (people.player, people.ragdoll) = (player.transform, ragdoll);
        }

        gm.Block = O("Block", 500);
        // Unlike car1 and car2, car3 stays in the scene, parked at x 30.
        gm.car3 = Car("car3", 30, 0, gm.PlayerController, gm.CarController);
        O("Building", 0, 60, tag: "Buildings").AddComponent<BoxCollider>();

        // The helicopter, its gun and the rings of mission 4.
        gm.HelliCopter = O("HelliCopter", 3000, 50, tag: "HelliCopter", active: false);
        // The helicopter starts inactive, so its script gets no Start or Update until something
        // activates it.
        var helli = gm.HelliCopter.AddComponent<CheckingWorkHelli>();
        (helli.Bullet, helli.muzzleFX) = (bullet.gameObject, Engine.Asset(O("muzzleFX")));
        // The muzzle, bullet spawn, arrow and exit are world positions around the helicopter at
        // (3000, 50): the muzzle and bullet spawn 3 and 4 units ahead in z, the exit 3 units back
        // in x.
        helli.MuzzlePoint = O("MuzzlePoint", 3000, 53, gm.HelliCopter).transform;
        helli.BulletPosition = O("BulletPosition", 3000, 54, gm.HelliCopter).transform;
        (helli.playerControl, helli.helliControl) = (gm.PlayerController, gm.HelliController);
        helli.Arrow = O("Arrow", 3000, 50, gm.HelliCopter, active: false);
        helli.helliEnter = C<Button>("helliEnter", 3000, 50, gm.HelliCopter);
        helli.EXIT_position = O("EXIT_position", 2997, 50, gm.HelliCopter).transform;
        // The ring holder starts inactive. Its six rings sit at z 200 to 450, 50 apart, and stay
        // inactive in the hierarchy until the holder is switched on.
        gm.HelliCheckPoints = O("HelliCheckPoints", 3000, 200, active: false);
        for (int i = 0; i < 6; i++)
        {
            var ring = C<Checkpoint>("ring" + i, 3000, 200 + 50 * i, gm.HelliCheckPoints);
            ring.gameObject.AddComponent<BoxCollider>();
        }

        // Two waypoints that hand an AI car on to each other.
        var w0 = C<NextWaypoint>("Waypoint0", -100, 0);
        // Waypoint1 points both ways at Waypoint0, while Waypoint0 has only Next set.
        var w1 = C<NextWaypoint>("Waypoint1", -100, 100);
        (w0.Next, w1.Previous, w1.Next) = (w1.transform, w0.transform, w0.transform);
        w0.gameObject.AddComponent<BoxCollider>();
        w1.gameObject.AddComponent<BoxCollider>();
        // The AI car's target starts null; nothing here sets it.
        var ai = O("AICar", -100, -20, tag: "CAR");
        ai.AddComponent<CarAIControl>();
        ai.AddComponent<BoxCollider>();
        C<Share>("Share");
    }
}
