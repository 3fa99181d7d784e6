/*
 * Checks the world around the player: fire, pits, oil and reflectors, zone-by-zone scene flow on
 * death, teleport and boss wins, the pause and main menus, credits, the win screen, saved
 * settings, the camera and the touch pad. Triggers are built in code on loaded scenes, and the
 * assertions read the active scene name, time scale, canvases and health after a number of frames.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class HazardTests
{
    static GameObject Trigger(string name, float x, float z)
    {
        var area = Scenes.Make(name, x: x, z: z);
        // Each hazard is a trigger box at (x, 0, z) that the test then adds a script to.
        area.AddComponent<BoxCollider>().isTrigger = true;
        return area;
    }

    [Fact]
    public void FireBurnsOnEntryThenEveryThirdOfASecondAndFallingKills()
    {
        var player = Game.Load();
        Trigger("Fire", 5f, 0f).AddComponent<FireScript>();
        Engine.Run(1);
        // Entering the fire costs a quarter at once and another the next frame; after 16 more
        // frames a third quarter is gone.
        Game.Place(player, 5f, 0f);
        Assert.Equal(2.75f, Game.Health);
        Engine.Run(1);
        Assert.Equal(2.5f, Game.Health);
        Engine.Run(16);
        Assert.Equal(2.25f, Game.Health);

        var pit = Trigger("Pit", -5f, 0f);
        // The Rigidbody on the pit lets trigger contacts register with whatever falls in.
        pit.AddComponent<Rigidbody>();
        pit.AddComponent<FallDeath>();
        var enemy = Game.All<EnemyHealth>()[0];
        Game.Place(enemy, -5f, 0f, 2);
        // The pit drives an enemy's health below zero and the player's to zero.
        Assert.True(enemy.health < 0f);
        Game.Place(player, -5f, 0f, 2);
        Assert.Equal(0f, Game.Health);
    }

    [Fact]
    public void OilHoldsThePlayerUntilItLeavesAndReflectorsThrowLasersBack()
    {
        var player = Game.Load();
        Trigger("Oil", 5f, 0f).AddComponent<OilSlick>();
        Engine.Run(1);
        Game.Place(player, 5f, 0f, 100);
        // Standing in oil for 100 frames keeps the player frozen, and stepping out frees them.
        Assert.True(player.Frozen);
        Game.Place(player, 0f, 0f);
        Assert.False(player.Frozen);

        Trigger("Reflector", 0f, 6f).AddComponent<LaserReflection>();
        var laser = Object.Instantiate(Game.All<PlayerGunScript>()[0].bullet, new Vector3(0f, 0f, 3f), Quaternion.identity);
        Engine.Run(10);
        // The reflector at z 6 sends the laser from z 3 back at -20 on z.
        Assert.Equal(-20f, laser.GetComponent<Rigidbody>().velocity.z);
    }
}

public class FlowTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void ThePlayersDeathShowsTheLoadingScreenStopsTheSoundAndReloadsTheZone()
    {
        var player = Game.Load("Barracks#3");
        var gun = player.GetComponentInChildren<PlayerGunScript>();
        // Choosing gun 2 first shows that death resets it to 0 while a new choice still works.
        gun.ChangeGun(2);
        var music = GameObject.Find("BossDoor").GetComponent<AudioSource>();
        music.PlayOneShot(AudioClip.Create("music", 1000, 1, 100, false));
        player.playerHealth.TakeDamage(5f);
        Engine.Run(1);
        Assert.True(Game.Find<Canvas>("Loading").enabled);
        Assert.False(music.isPlaying);
        Assert.Equal(0, gun.GunType);
        gun.ChangeGun(2);
        Engine.Run(1);
        Assert.Equal(2, gun.GunType);
        // After 110 frames a Barracks level is loaded with full health and the loading canvas
        // hidden.
        Engine.Run(110);
        Assert.StartsWith("Barracks#", Scene);
        Assert.Equal(3f, Game.Health);
        Assert.False(Game.Find<Canvas>("Loading").enabled);
    }

    [Fact]
    public void BossesLeadZoneByZoneToTheBossSceneThenTheCredits()
    {
        Game.Load("Engineering#1");
        foreach (var next in new[] { "Barracks#", "Refuel#", "Hangar#", "HQ#", "BossScene", "Credits" })
        {
            // A zero delay on Invoke plus two frames moves one zone per step, in the listed order.
            Game.Find<LoadingScreen>("Loading").Invoke("LoadLevelBoss", 0f);
            Engine.Run(2);
            Assert.StartsWith(next, Scene);
        }
    }

    [Fact]
    public void DeathReloadsTheZoneAndTheTeleporterGoesToTheNext()
    {
        // Each tuple holds a start scene, the prefix a death reload must keep, and the prefix the
        // teleporter reaches.
        foreach (var (zone, again, next) in new[] { ("Engineering#1", "Engineering#", "Barracks#"), ("Barracks#1", "Barracks#", "Refuel#"),
            ("Refuel#1", "Refuel#", "Hangar#"), ("Hangar#1", "Hangar#", "HQ#"), ("HQ#1", "HQ#", "BossScene"), ("BossScene", "BossScene", "Credits") })
        {
            Game.Load(zone);
            Game.Find<LoadingScreen>("Loading").LoadLevels();
            Engine.Run(1);
            Assert.StartsWith(again, Scene);
            Game.Load(zone);
            var teleporter = Scenes.Make("Teleporter").AddComponent<TeleportPlayer>();
            // Scenes without a BossHealth get a new one, since the teleporter needs one.
            teleporter.bossHealth = Game.All<BossHealth>().FirstOrDefault() ?? Scenes.Make("Boss").AddComponent<BossHealth>();
            Engine.Run(1);
            teleporter.LoadLevels();
            Engine.Run(1);
            Assert.StartsWith(next, Scene);
        }
    }

    [Fact]
    public void TheLevelPickStaysInTheZoneAndTheTeleporterMovesOnAfterTheBoss()
    {
        var player = Game.Load("HQ#2");
        var pick = Scenes.Make("Pick").AddComponent<PlayerLevelPick>();
        Engine.Run(1);
        pick.LoadLevels();
        Engine.Run(2);
        // The level pick chooses another level of the same zone.
        Assert.StartsWith("HQ#", Scene);

        var teleporter = Scenes.Make("Teleporter");
        teleporter.AddComponent<AudioSource>();
        var script = teleporter.AddComponent<TeleportPlayer>();
        (script.bossHealth, script.player, script.nextSpawn, script.teleport) = (Game.All<BossHealth>()[0], player, Scenes.Make("Next", x: 7f), Scenes.Sound("Teleport"));
        Engine.Run(2);
        // With the boss alive the teleporter does nothing; once isDead is set it loads BossScene
        // within a frame and keeps the same player.
        Assert.StartsWith("HQ#", Scene);
        script.bossHealth.isDead = true;
        Engine.Run(1);
        Assert.Equal("BossScene", Scene);
        Assert.Same(player.gameObject, GameObject.FindWithTag("Player"));
    }

    [Fact]
    public void EscapePausesResumeGoesOnAndMenuLeavesTheLevel()
    {
        var player = Game.Load();
        // Escape is held for one frame and then released, while Horizontal stays held throughout
        // the pause.
        Engine.SetInput("Escape", 1f);
        Engine.Run(1);
        Engine.SetInput("Escape", 0f);
        Engine.SetInput("Horizontal", 1f);
        Engine.Run(20);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(player.Frozen);
        Assert.True(Game.Find<Canvas>("Pause").enabled);
        // With time scale 0 the held input must not move the player.
        Assert.Equal(0f, player.transform.position.x);

        Game.Find<ResumeButton>("Resume").OnClick();
        Engine.Run(5);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.Find<Canvas>("Pause").enabled);
        Assert.True(player.transform.position.x > 0f);

        Game.Find<MenuButton>("Menu").OnClick();
        Engine.Run(1);
        Assert.Equal("MainMenu", Scene);
        // Leaving to the menu destroys the player, which Unity's == reports as null.
        Assert.True(player == null);
    }
}

public class MenuTests
{
    [Fact]
    public void StartOpensAnEngineeringLevelOtherButtonsTheirSceneTheMusicStaysAndExitQuits()
    {
        Game.Load("MainMenu");
        var music = Survival.instance;
        // An empty name on Start opens an Engineering level.
        Game.Find<menuButtonScript>("Start").switchScenes("");
        Engine.Run(1);
        Assert.StartsWith("Engineering#", SceneManager.GetActiveScene().name);
        Game.Find<MenuButton>("Menu").OnClick();
        Engine.Run(2);
        // The music object from the main menu is reused, and no second one appears.
        Assert.Same(music, Survival.instance);
        Assert.Single(Game.All<Survival>());

        Game.Find<menuButtonScript>("Credits").switchScenes("Credits");
        Engine.Run(1);
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        Game.Load("MainMenu");
        Game.Find<menuButtonScript>("Exit").switchScenes("");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void TheCreditsCrawlUpAndStop()
    {
        Game.Load("Credits");
        var credits = GameObject.Find("Credits Text").transform;
        float start = credits.position.y;
        Engine.Run(50);
        // In 50 frames the text rises 45 units, to two decimals.
        Assert.Equal(start + 45f, credits.position.y, 2);
        credits.position = new Vector3(0f, 1599.5f, 0f);
        Engine.Run(10);
        // Started half a unit below 1600, the crawl stops between 1600 and 1601.
        Assert.InRange(credits.position.y, 1600f, 1601f);
    }

    [Fact]
    public void TheWinScreenStopsTheGame()
    {
        var player = Game.Load("BossScene");
        var win = Scenes.Make("Win");
        var canvas = win.AddComponent<Canvas>();
        var screen = win.AddComponent<WinScreen>();
        screen.Player = player;
        Engine.Run(1);
        // The win canvas starts hidden.
        Assert.False(canvas.enabled);
        screen.displayWinScreen();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(canvas.enabled);
        Assert.True(player.Frozen);
    }

    [Fact]
    public void VolumesAndTheFullscreenChoiceAreSavedForTheNextStartWhereSoundsUseThem()
    {
        const string saved = "C:\\Users\\Public\\Savegame.txt";
        // Both files are deleted so that no earlier save feeds the defaults.
        File.Delete("PlayerPrefs.txt");
        File.Delete(saved);
        Screen.fullScreen = false;
        Game.Load("MainMenu");
        Assert.False(Game.Find<Toggle>("Fullscreen").isOn);
        Game.Find<Slider>("Music Volume").value = 0.4f;
        Game.Find<Slider>("Effects Volume").value = 0.3f;
        Game.Find<Fullscreen>("Fullscreen").onClick();
        Engine.Run(1);
        Assert.Equal(0.4f, Game.Find<AudioSource>("Music Volume").volume);
        Assert.True(Screen.fullScreen);
        Game.Find<GameSettings>("VolumeController").saveUserSettings();
        // The save holds music volume, effects volume and fullscreen as 1, one per line, and a new
        // GameSettings reads them back in Awake.
        Assert.Equal("0.4\n0.3\n1", File.ReadAllText(saved));
        var fresh = new GameObject("New Settings").AddComponent<GameSettings>();
        Assert.Equal((0.4f, 0.3f), (fresh.master_volume, fresh.sfx_volume));

        Game.Load("MainMenu");
        // After a reload the menu music plays at the saved 0.4.
        Assert.Equal(0.4f, Game.Find<AudioSource>("Main Camera").volume);
    }
}

public class ViewTests
{
    [Fact]
    public void TheCameraFollowsFromFortyAboveAndLocksOverAFloor()
    {
        var player = Game.Load();
        var camera = GameObject.FindWithTag("MainCamera").transform;
        Game.Place(player, 3f, 4f);
        // The camera follows the player from 40 units above.
        Assert.Equal(new Vector3(3f, 40f, 4f), camera.position);
        var floor = Scenes.Make("Floor", x: -10f);
        var box = floor.AddComponent<BoxCollider>();
        (box.isTrigger, box.size) = (true, new Vector3(6f, 2f, 6f));
        floor.AddComponent<Floor_Camera_Script>();
        Engine.Run(1);
        Game.Place(player, -9f, 1f);
        Game.Place(player, -8f, 2f);
        // While the player is over the floor, the camera locks to the floor's centre at z 0.
        Assert.Equal(new Vector3(-10f, 40f, 0f), camera.position);
        Game.Place(player, 5f, 5f, 2);
        // Two frames after leaving the floor, following resumes.
        Assert.Equal(new Vector3(5f, 40f, 5f), camera.position);
    }

    [Fact]
    public void ADragGivesASmoothedDirection()
    {
        Engine.Reset();
        var pad = new GameObject("Pad").AddComponent<TouchPad>();
        pad.smoothing = 0.5f;
        var data = new PointerEventData(null) { position = new Vector2(100f, 100f) };
        pad.OnPointerDown(data);
        data.position = new Vector2(100f, 300f);
        pad.OnDrag(data);
        // A 200-pixel drag up gives 0.5 on the first call and 1 on the next, so each GetDirection
        // call moves the smoothed value on.
        Assert.Equal(0.5f, pad.GetDirection().y);
        Assert.Equal(1f, pad.GetDirection().y);
        // After release the direction eases back to 0.5.
        pad.OnPointerUp(data);
        Assert.Equal(0.5f, pad.GetDirection().y);
    }
}
