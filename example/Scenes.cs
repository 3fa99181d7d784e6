// The scenes' part: the objects, tags and inspector fields of each scene that the code loads, and the
// prefabs and resources that the scripts instantiate or load. Sounds and sprites are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds prefabs and the scene layouts in static state. Install must run once, before the first
/// LoadScene: it builds every prefab and subscribes the layout handler to sceneLoaded, so a scene
/// loaded earlier gets no objects. A second call would add a second handler and lay out each scene
/// twice.
/// </summary>
public static class Scenes
{
    // What a scene wires to a button's click or a toggle's change, by the control's object.
    public static readonly Dictionary<GameObject, Action> wiring = new Dictionary<GameObject, Action>();

    // The layer of every shot: shots pass through each other.
    const int Shots = 8;

    /// <summary>
    /// Prefabs built once in Install and reused by every level layout. The player gun gets laser,
    /// wave and multiShot; enemy goes to the spawner; bossLaser goes to the boss guns; healthPickUp
    /// is the boss drop; gear goes to PlayerHealth; audioDrop goes to each enemy.
    /// </summary>
    static GameObject laser, bossLaser, wave, multiShot, enemy, audioDrop, healthPickUp, gear;

    // Builds the prefabs and resources, and lays out each scene as it loads.
    public static void Install()
    {
        // Physics.Step looks pairs up as (smaller layer, larger layer), so this one entry (8, 8)
        // stops every shot-against-shot contact.
        Physics.IgnoreLayerCollision(Shots, Shots);
        laser = Shot("Laser", "Laser");
        // Set writes private inspector fields by name through reflection and returns the
        // component, so fields can be chained on one line.
        laser.AddComponent<LaserScript>().Set("StartShotAudio", Sound("Laser")).Set("HitAudio", Sound("Laser Hit"));
        bossLaser = Shot("Boss Laser", "BossLaser");
        bossLaser.AddComponent<BossLaserBlast>().Set("StartShotAudio", Sound("Boss Laser")).Set("HitAudio", Sound("Boss Laser Hit"));
        // The enemy blasts are kept in no field: other code reaches them only through the resource
        // paths registered further down.
        var blast = Shot("LaserBlast", "EnemyLaser");
        blast.AddComponent<LaserScript>().Set("StartShotAudio", Sound("Blast")).Set("HitAudio", Sound("Blast Hit"));
        var homing = Shot("HomingBlast", "EnemyLaser");
        homing.AddComponent<HomingBlast>().Set("StartShotAudio", Sound("Homing")).Set("HitAudio", Sound("Homing Hit"));

        // The wave is built by hand rather than through Shot. It gets a thin box (0.2 deep in z)
        // and a sprite child, but no mesh, particles or light, so its layer has to be set here
        // explicitly.
        wave = Prefab("Wave", "Laser");
        wave.layer = Shots;
        wave.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.2f);
        wave.AddComponent<AudioSource>();
        wave.AddComponent<Rigidbody>();
        Make("Sprite", parent: wave).AddComponent<SpriteRenderer>();
        wave.AddComponent<WaveScript>().Set("StartShotAudio", Sound("Wave")).Set("HitAudio", Sound("Wave Hit"));

        // Three muzzles: Left and Right sit half a unit back and are turned 30° outward; Ahead
        // points straight along z.
        multiShot = Shot("MultiShot", "Laser");
        Make("Left", parent: multiShot, x: -1f, z: 0.5f).transform.localRotation = Quaternion.Euler(0f, -30f, 0f);
        Make("Ahead", parent: multiShot, z: 1f);
        Make("Right", parent: multiShot, x: 1f, z: 0.5f).transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
        // This must come after the laser prefab is built, or MultiShotScript would be given a null
        // Laser.
        multiShot.AddComponent<MultiShotScript>().Set("Laser", laser).Set("FireAudio", Sound("MultiShot"));

        // Built before the Enemy call below, because Enemy hands this prefab to each EnemyHealth.
        audioDrop = Prefab("Death Audio");
        audioDrop.AddComponent<AudioSource>();
        audioDrop.AddComponent<DeathAudioDropScript>().clip = Sound("Enemy Death");

        gear = Prefab("Gear");
        gear.AddComponent<Image>();
        // The list order runs from "Gear Full" down to "Gear Empty".
        gear.AddComponent<Gear>().imageStates = new List<Sprite> { Art("Gear Full"), Art("Gear Quater"), Art("Gear Half"), Art("Gear Three Quater"), Art("Gear Empty") };

        // Also kept in a field, because non-final bosses drop it (see BossHealth.deadDrop below).
        healthPickUp = PickUp("Health PickUp");
        healthPickUp.AddComponent<HealthPickUp>().Set("collectHealth", Sound("Health"));
        Engine.Register("Pick-Ups/Health PickUp", healthPickUp);
        // The array index becomes weaponType. For example, "Tri Laser" is i = 2, so that pick-up
        // gets weaponType 2 and the path "Pick-Ups/Tri Laser". Reordering the array changes the
        // number each pick-up gives.
        string[] weapons = { "Default Laser", "Wide Laser", "Tri Laser", "Spread Shot" };
        for (int i = 0; i < weapons.Length; i++)
        {
            var pickUp = PickUp(weapons[i]);
            pickUp.AddComponent<WeaponPickUp>().Set("weaponType", i).Set("collectWeapon", Sound("Weapon"));
            Engine.Register("Pick-Ups/" + weapons[i], pickUp);
        }

        enemy = Enemy("Light Ranged Enemy");
        enemy.AddComponent<EnemyWalk>();
        enemy.AddComponent<LightRangedAttack>();
        // The gun child sits 1.6 units ahead of the enemy's origin.
        Make("Gun", parent: enemy, z: 1.6f).AddComponent<LightRangedGun>();

        // The guard has no Rigidbody, so its trigger only fires against colliders that have one,
        // such as the player. The robot carries its own Rigidbody, so its trigger contacts need
        // none on the other side.
        var guard = Prefab("Light HQ Guard", "Enemy");
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<BoxCollider>().isTrigger = true;
        guard.AddComponent<LightHQGuardAttack>();
        var robot = Prefab("Robot Super-Soldier", "Enemy");
        robot.AddComponent<Rigidbody>();
        robot.AddComponent<BoxCollider>().isTrigger = true;
        robot.AddComponent<EnemyTrigger>();
        robot.AddComponent<RobotSuperSolider>();

        Engine.Register("Lasers/LaserBlast", blast);
        Engine.Register("Lasers/HomingBlast", homing);
        Engine.Register("Lasers/Wave", wave);
        Engine.Register("Lasers/MultiShot", multiShot);
        Engine.Register("Enemies/Light HQ Guard", guard);
        Engine.Register("Enemies/Robot Super-Soldier", robot);
        Engine.Register("Sounds/R2D2a", Sound("R2D2a"));

        // Any scene name other than MainMenu and Credits gets the level layout, so names such as
        // "Engineering#2" or "Refuel#4" all share it. Only the exact name "BossScene" adds the
        // final boss.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // Cleared first because the old keys are objects that the load has just destroyed.
            wiring.Clear();
            if (scene.name == "MainMenu") MainMenu();
            else if (scene.name == "Credits") Credits();
            else Level(scene.name == "BossScene");
        };
    }

    static void MainMenu()
    {
        var camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<MenuCamera>();
        var music = Make("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<Survival>();
        var settings = Make("VolumeController", "VolumeController").AddComponent<GameSettings>();

        // Start and Exit pass an empty scene name, and only Credits names a scene. Each closure
        // captures its own script and scene, because foreach variables are fresh on every
        // iteration.
        foreach (var (name, tag, scene) in new[] { ("Start", "StartButton", ""), ("Exit", "ExitButton", ""), ("Credits", "Untagged", "Credits") })
        {
            var button = Make(name, tag);
            button.AddComponent<AudioSource>();
            var script = button.AddComponent<menuButtonScript>();
            script.buttonSelect = Sound("Select");
            wiring[button] = () => script.switchScenes(scene);
        }

        var musicSlider = Make("Music Volume");
        musicSlider.AddComponent<AudioSource>();
        musicSlider.AddComponent<MasterVolScript>().MasterVolSlider = musicSlider.AddComponent<Slider>();
        var effectsSlider = Make("Effects Volume");
        effectsSlider.AddComponent<SFX_Script>().FxSlider = effectsSlider.AddComponent<Slider>();
        // Set only after both Slider components exist and have been handed to their scripts.
        musicSlider.GetComponent<Slider>().value = 1f;
        effectsSlider.GetComponent<Slider>().value = 1f;
        var fullscreen = Make("Fullscreen");
        fullscreen.AddComponent<Toggle>();
        // The toggle's handler. Program sets isOn and calls this only when the value actually
        // changes.
        wiring[fullscreen] = fullscreen.AddComponent<Fullscreen>().onClick;
        // Save has no component of its own; its click calls the menu's
        // GameSettings.saveUserSettings.
        wiring[Make("Save")] = settings.saveUserSettings;
    }

    static void Credits()
    {
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        var text = Make("Credits Text");
        text.AddComponent<Text>().text = "Credits";
        text.AddComponent<Credit>();
    }

    // Every level, and the boss scene: the player's rig, one room of enemies, a key, the boss door and the boss.
    static void Level(bool bossScene)
    {
        // Looked up before the new player is made. This finds a Player that survived the load's
        // destroy pass, if there is one; live then points the HUD and servers at that survivor's
        // controller instead of the fresh one.
        var survivor = GameObject.FindWithTag("Player");
        var player = Make("Player", "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<SphereCollider>();
        player.AddComponent<AudioSource>();
        var controller = player.AddComponent<PlayerController>()
            .Set("WalkAudio", Sound("Walk")).Set("HitAudio", Sound("Hit")).Set("DeathAudio", Sound("Player Death"));
        var gun = Make("Gun", "Gun", player, z: 1.2f);
        // The side guns sit 0.6 units left and right of the gun and are then turned 20° outward.
        // The fields read back just below are the ones Set filled in.
        var gunScript = gun.AddComponent<PlayerGunScript>().Set("Player", player).Set("moving", controller)
            .Set("RightGun", Make("RightGun", parent: gun, x: 0.6f)).Set("LeftGun", Make("LeftGun", parent: gun, x: -0.6f))
            .Set("bullet", laser).Set("WaveBullet", wave).Set("Grenade", multiShot);
        gunScript.RightGun.transform.localRotation = Quaternion.Euler(0f, 20f, 0f);
        gunScript.LeftGun.transform.localRotation = Quaternion.Euler(0f, -20f, 0f);
        var live = (survivor ?? player).GetComponent<PlayerController>();

        var camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>().Player = player;

        var hud = Make("HUD 1", "HUD").AddComponent<HUD>();
        hud.RenderKey = Make("Key Icon", parent: hud.gameObject);
        hud.RenderKey.AddComponent<Image>();
        hud.RenderWeapon = Make("Weapon Icon", parent: hud.gameObject);
        hud.RenderWeapon.AddComponent<Image>();
        hud.EmptyKey = Art("EmptyKey");
        hud.FullKey = Art("FullKey");
        hud.Laser = Art("Laser");
        hud.Wave = Art("Wave");
        hud.TriGun = Art("TriGun");
        hud.Scatter = Art("Scatter");
        hud.pController = live;

        var healthUI = Make("HealthUI");
        var health = healthUI.AddComponent<PlayerHealth>();
        // The Gear component of the prefab itself, not of an instance.
        health.gear = gear.GetComponent<Gear>();
        health.healthBar = hud;
        health.damageFlash = Make("Damage Flash", parent: healthUI).AddComponent<Image>();
        // The new controller gets this health, even when live points at a survivor.
        controller.playerHealth = health;

        Make("VolumeController", "VolumeController").AddComponent<GameSettings>();
        Make("SpawnPoint", "SpawnPoint");
        Make("PlayerSpawner").AddComponent<PlayerSpawner>();

        var master = Make("MasterController").AddComponent<MasterController>();
        // Program's status line reads this object's Text by the name "Enemy Count".
        master.Enemy_HUD = Make("Enemy Count");
        master.Enemy_HUD.AddComponent<Text>();
        master.Enemy_HUD.AddComponent<EnemyCounterScript>();
        // The pause canvas and its Resume and Menu buttons. The buttons are clickable from Program
        // through wiring.
        var pause = Make("Pause");
        master.pause = pause.AddComponent<Canvas>();
        var resume = Make("Resume", parent: pause);
        wiring[resume] = resume.AddComponent<ResumeButton>().OnClick;
        var menu = Make("Menu", parent: pause);
        wiring[menu] = menu.AddComponent<MenuButton>().OnClick;
        // Also handed to BossHealth below; the tests check that this canvas is enabled once a boss
        // dies.
        var loading = Make("Loading");
        master.load = loading.AddComponent<Canvas>();
        loading.AddComponent<LoadingScreen>();

        // Waypoints are local to the spawner at x = 20, so they form an 8 by 2 rectangle from
        // world x 16 to 24 and z −1 to 1.
        var spawner = Make("EnemySpawner", x: 20f);
        Make("Spawner", parent: spawner);
        var waypoints = Make("Waypoints", parent: spawner);
        foreach (var (x, z) in new[] { (-4f, -1f), (4f, -1f), (4f, 1f), (-4f, 1f) }) Make("Waypoint", parent: waypoints, x: x, z: z);
        Room(spawner, 0f);
        spawner.AddComponent<EnemySpawner>().Set("enemies", new[] { enemy });

        var key = Make("Key", "Key", z: -8f);
        key.AddComponent<AudioSource>();
        key.AddComponent<SpriteRenderer>();
        key.AddComponent<BoxCollider>().isTrigger = true;
        key.AddComponent<KeyPickUp>().Set("collectKey", Sound("Key"));

        // The door is a solid box (not a trigger), 4 wide, 12 units ahead of the origin. HUD is
        // set on the BossDoor that Set returns.
        var door = Make("BossDoor", z: 12f);
        door.AddComponent<AudioSource>();
        door.AddComponent<MeshRenderer>();
        door.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
        door.AddComponent<BossDoor>().Set("doorOpening", Sound("Door")).HUD = hud;

        // The boss room is centred at z 25 with a 16 by 16 box, so it spans x −8 to 8 and z 17 to
        // 33. The boss at z 28 stands inside it.
        var boss = Make("Boss", bossScene ? "FinalBoss" : "Boss", z: 28f);
        boss.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
        var room = Room(null, 25f);
        Make("Boss Gun", parent: boss, z: 1.6f).AddComponent<RangedBossGun>().bullet = bossLaser;
        // In ordinary levels the player still gets a Server, but an inactive one, so
        // controller.server is never null; the method returns before the final-boss parts.
        if (!bossScene)
        {
            var bossHealth = boss.AddComponent<BossHealth>();
            bossHealth.load = master.load;
            bossHealth.deadDrop = healthPickUp;
            boss.AddComponent<RangedBossAttack>().trigger = room;
            controller.server = Make("Server").AddComponent<Server>();
            controller.server.gameObject.SetActive(false);
            return;
        }

        // The final boss, its servers and its circling shields.
        Make("Boss Gun", parent: boss, x: 1f, z: 1.6f).AddComponent<RangedBossGun>().bullet = bossLaser;
        boss.AddComponent<FinalBoss>().trigger = room;
        // The four servers sit at x ±8, z 20 and 32, on the edges of the boss room. Each has a
        // solid box plus a trigger sphere of radius 3.
        foreach (var (x, z) in new[] { (-8f, 20f), (8f, 20f), (-8f, 32f), (8f, 32f) })
        {
            var server = Make("Server", "Server", x: x, z: z);
            server.AddComponent<BoxCollider>();
            var zone = server.AddComponent<SphereCollider>();
            zone.isTrigger = true;
            zone.radius = 3f;
            server.AddComponent<ParticleSystem>();
            server.AddComponent<SpriteRenderer>();
            var script = server.AddComponent<Server>();
            // A straight 0-to-1 curve.
            script.curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
            script.distance = new Vector3(0.2f, 0f, 0.2f);
            script.shakeSpeed = 0.5f;
            script.player = live;
            // Only the first server built, the one at (−8, 20), becomes the player's server.
            if (controller.server == null) controller.server = script;
        }
        for (int i = 0; i < 4; i++)
        {
            // x = 4·(i − 1.5) gives −6, −2, 2 and 6. The shields are root objects at z 24, tied to
            // the boss only through their center field.
            var shield = Make("BossShield", "BossShield", parent: null, x: 4f * (i - 1.5f), z: 24f);
            shield.AddComponent<BoxCollider>();
            var reach = shield.AddComponent<SphereCollider>();
            (reach.isTrigger, reach.radius) = (true, 1.5f);
            shield.AddComponent<BossShield>().Set("center", boss.transform).player = health;
        }
    }

    /// <summary>
    /// A 16 × 4 × 16 trigger box centred z units ahead of its parent. The returned RoomTrigger is
    /// what the boss scripts take as their trigger.
    /// </summary>
    static RoomTrigger Room(GameObject parent, float z)
    {
        var room = Make("Room", parent: parent, z: z);
        var box = room.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(16f, 4f, 16f);
        return room.AddComponent<RoomTrigger>();
    }

    static GameObject Enemy(string name)
    {
        var e = Prefab(name, "Enemy");
        e.AddComponent<NavMeshAgent>();
        e.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
        e.AddComponent<EnemyTrigger>();
        Make("Sprite", parent: e).AddComponent<SpriteRenderer>();
        e.AddComponent<EnemyHealth>().audioDrop = audioDrop;
        return e;
    }

    /// <summary>
    /// Common parts of a shot: a 0.25 sphere on the Shots layer and a Rigidbody, so it moves by
    /// velocity and raises contacts.
    /// </summary>
    static GameObject Shot(string name, string tag)
    {
        var shot = Prefab(name, tag);
        shot.layer = Shots;
        shot.AddComponent<AudioSource>();
        shot.AddComponent<Rigidbody>();
        shot.AddComponent<MeshRenderer>();
        shot.AddComponent<ParticleSystem>();
        shot.AddComponent<Light>();
        shot.AddComponent<SphereCollider>().radius = 0.25f;
        return shot;
    }

    static GameObject PickUp(string name)
    {
        var pickUp = Prefab(name, "PickUp");
        pickUp.AddComponent<AudioSource>();
        pickUp.AddComponent<SpriteRenderer>();
        pickUp.AddComponent<SphereCollider>().isTrigger = true;
        return pickUp;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// y is always 0. x and z are local to parent when one is given, and world positions otherwise.
    /// </summary>
    public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0f, float z = 0f)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform);
        g.transform.localPosition = new Vector3(x, 0f, z);
        return g;
    }

    /// <summary>
    /// 4410 samples, mono, at 44100 Hz: a silent clip 0.1 s long.
    /// </summary>
    public static AudioClip Sound(string name) => AudioClip.Create(name, 4410, 1, 44100, false);
    static Sprite Art(string name) => new Sprite { name = name };

    // Sets an inspector field, public or [SerializeField], as the scene file would.
    public static T Set<T>(this T target, string field, object value)
    {
        // A misspelled field makes GetField return null, and SetValue then throws
        // NullReferenceException. A value of the wrong type throws ArgumentException. A private
        // field declared in a base class is not found on the derived type.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }
}
