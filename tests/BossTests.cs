/*
 * xUnit checks of the boss fights laid out by Scenes. Each test loads a level through Game.Load,
 * advances the engine frame by frame with Engine.Run, and asserts on what the scripts produced:
 * shots in the scene, the player's health, the Loading canvas and the next scene's name. Several
 * tests build extra bosses on top of the layout with Scenes.Make and Set. They borrow the level's
 * room trigger from its RangedBossAttack and the player's laser prefab from PlayerGunScript.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class BossTests
{
    [Fact]
    public void ABossDiesDroppingItsPickUpAndTheGameMovesToTheNextZone()
    {
        // Not a menu, credits or "BossScene" name, so Scenes lays out an ordinary level with
        // exactly one BossHealth.
        Game.Load("Engineering#2");
        var boss = Game.All<BossHealth>().Single();
        // 60 alone must leave the boss alive; the 40 below brings the total to 100 and kills it.
        boss.TakeDamage(60f);
        Engine.Run(1);
        Assert.False(boss.isDead);
        boss.TakeDamage(40f);
        Engine.Run(2);
        // A destroyed Unity object compares equal to null, so this checks that the boss was
        // destroyed.
        Assert.True(boss == null);
        Assert.True(Game.Find<Canvas>("Loading").enabled);
        // The drop is the healthPickUp prefab that Scenes assigns as deadDrop.
        Assert.Single(Game.All<HealthPickUp>());
        Engine.Run(250);
        // After 250 frames the active scene's name starts with "Barracks#".
        Assert.StartsWith("Barracks#", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheRangedBossFiresAfterFiveSecondsAndItsBlastHurts()
    {
        var player = Game.Load();
        // (0, 22) lies inside the boss room, which spans z 17 to 33 around z 25.
        Game.Place(player, 0f, 22f, 240);
        Assert.Empty(Game.All<BossLaserBlast>());
        Engine.Run(20);
        Assert.Single(Game.All<BossLaserBlast>());
        Engine.Run(50);
        Assert.Equal(0f, Game.Health);
    }

    [Fact]
    public void TheFighterSquadronFiresBothItsGunsAndBombers()
    {
        var player = Game.Load();
        var squadron = Scenes.Make("Squadron", z: 28f);
        Scenes.Make("Fighter", parent: squadron, x: 2f).AddComponent<LightAircraftGun>();
        Scenes.Make("Bomber", parent: squadron, x: -2f).AddComponent<LightAircraftBomber>();
        // The squadron reuses the level boss's room, so the player's position at z 18 is inside
        // it.
        squadron.AddComponent<FighterSquadronBoss>().trigger = Game.All<RangedBossAttack>()[0].trigger;
        Game.Place(player, 0f, 18f, 80);
        Assert.NotEmpty(Game.All<MultiShotScript>());
        Assert.Contains(Game.All<LaserScript>(), l => l.CompareTag("EnemyLaser"));
    }

    [Fact]
    public void TheHeavyLaserAndTheBeamHurtThePlayer()
    {
        var player = Game.Load();
        var laser = Scenes.Make("Heavy Laser", z: 2f);
        laser.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        foreach (var t in new[] { typeof(AudioSource), typeof(Rigidbody), typeof(MeshRenderer), typeof(ParticleSystem), typeof(Light), typeof(SphereCollider) })
            laser.AddComponent(t);
        // StartShotAudio is written through Set, and HitAudio directly.
        laser.AddComponent<HeavyLaserScript>().Set("StartShotAudio", Scenes.Sound("a")).HitAudio = Scenes.Sound("b");
        Engine.Run(20);
        Assert.Equal(1f, Game.Health);

        var beam = Scenes.Make("Beam", x: 3f);
        beam.AddComponent<BoxCollider>().isTrigger = true;
        beam.AddComponent<SpriteRenderer>();
        beam.AddComponent<BeamShot>();
        Game.Place(player, 3f, 0f, 90);
        // The beam is gray at this point; 20 frames later it has been destroyed and the player's
        // health is 0.
        Assert.Equal(Color.gray, beam.GetComponent<SpriteRenderer>().color);
        Engine.Run(20);
        Assert.True(beam == null);
        Assert.Equal(0f, Game.Health);
    }

    [Fact]
    public void TheRefuelBossPatrolsFiresDropsOilSetsItAlightAndAtNoHealthMovesOn()
    {
        var player = Game.Load("Refuel#4");
        var boss = Scenes.Make("Refuel Boss", "RefuelBoss", z: 28f);
        boss.AddComponent<BoxCollider>();
        boss.AddComponent<NavMeshAgent>();
        boss.AddComponent<AudioSource>();
        var light = Scenes.Make("Body", parent: boss).AddComponent<Light>();
        light.enabled = false;
        light.gameObject.AddComponent<SpriteRenderer>();
        var oil = Engine.Prefab("Oil");
        oil.tag = "Oil";
        var fire = Engine.Prefab("Fire");
        fire.AddComponent<FireScript>();
        var script = boss.AddComponent<RefuelBossScript>().Set("trigger", Game.All<RangedBossAttack>()[0].trigger);
        script.Guns = new[] { Scenes.Make("Gun", parent: boss, z: 1.6f).transform };
        // DeathAudioDropper reuses the oil prefab.
        script.Waypoints = new[] { Scenes.Make("A", x: 5f, z: 25f).transform, Scenes.Make("B", x: -5f, z: 25f).transform };
        (script.OilDrop, script.FirePrefab, script.Laser, script.DeathAudioDropper) = (oil, fire, Game.All<PlayerGunScript>()[0].bullet, oil);
        (script.HitAudio, script.AngryAudio, script.load) = (Scenes.Sound("Hit"), Scenes.Sound("Angry"), Game.Find<Canvas>("Loading"));
        Engine.Run(5);
        // After 5 frames the agent is heading for one of the two waypoints.
        Assert.Contains(boss.GetComponent<NavMeshAgent>().destination, script.Waypoints.Select(w => w.position));
        Game.Place(player, 0f, 20f, 60);
        Assert.NotEmpty(Game.All<LaserScript>());

        script.TakeDamage(100f);
        script.TakeDamage(100f);
        // Two hits of 100 leave exactly one Oil object.
        Assert.Single(GameObject.FindGameObjectsWithTag("Oil"));
        Engine.Run(45);
        script.TakeDamage(60f);
        Engine.Run(2);
        // The oil is gone and two FireScript objects have appeared in its place.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Oil"));
        Assert.Equal(2, Game.All<FireScript>().Length);
        Assert.True(light.enabled);

        script.TakeDamage(140f);
        Engine.Run(2);
        Assert.True(boss == null);
        Assert.True(Game.Find<Canvas>("Loading").enabled);
        Engine.Run(250);
        Assert.StartsWith("Hangar#", SceneManager.GetActiveScene().name);
    }
}

public class FinalBossTests
{
    [Fact]
    public void TheFinalBossFiresOnlyWhileThePlayerIsInItsRoom()
    {
        // "BossScene" adds the final boss, its four servers and its shields.
        var player = Game.Load("BossScene");
        Engine.Run(300);
        Assert.Empty(Game.All<BossLaserBlast>());
        Game.Place(player, 0f, 20f, 260);
        // Two blasts, one from each of the two boss guns Scenes gives the final boss.
        Assert.Equal(2, Game.All<BossLaserBlast>().Length);
    }

    [Fact]
    public void AServerTakesLaserHitsThenShakesOverloadsAndStunsThePlayerNearIt()
    {
        var player = Game.Load("BossScene");
        var server = Game.All<Server>()[0];
        var at = server.transform.position;
        for (int i = 0; i < 10; i++)
        {
            // Ten player lasers, each fired from 2 units short of the server in z, with 10 frames
            // between them.
            Object.Instantiate(Game.All<PlayerGunScript>()[0].bullet, at - new Vector3(0f, 0f, 2f), Quaternion.identity);
            Engine.Run(10);
        }
        Assert.Equal(0f, server.health);
        Game.Place(player, at.x + 2f, at.z, 13);
        Assert.NotEqual(at, server.transform.position);
        Assert.False(player.Frozen);
        Engine.Run(95);
        Assert.True(server.getIsStunned());
        Assert.True(player.Frozen);
        // The health is back at 100 once the server has stunned the player.
        Assert.Equal(100f, server.health);
        // A Rigidbody crate placed on the far side of the server; the player is still frozen 2
        // frames later.
        var crate = Scenes.Make("Crate", x: at.x - 2f, z: at.z);
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<BoxCollider>();
        Engine.Run(2);
        Assert.True(player.Frozen);
    }

    [Fact]
    public void ShieldsCircleTheBossThrowLasersBackAndHurtThePlayer()
    {
        var player = Game.Load("BossScene");
        var shield = Game.All<BossShield>()[0];
        var boss = shield.center.position;
        float radius = Vector3.Distance(shield.transform.position, boss);
        var start = shield.transform.position;
        Engine.Run(10);
        Assert.NotEqual(start, shield.transform.position);
        // The distance to the boss stays the same to 3 decimal places while the shield moves.
        Assert.Equal(radius, Vector3.Distance(shield.transform.position, boss), 3);

        var at = shield.transform.position;
        var laser = Object.Instantiate(Game.All<PlayerGunScript>()[0].bullet, at - new Vector3(0f, 0f, 3f), Quaternion.identity);
        Engine.Run(5);
        // A negative z velocity means the laser was thrown back toward where it came from.
        Assert.True(laser.GetComponent<Rigidbody>().velocity.z < 0f);
        Game.Place(player, shield.transform.position.x, shield.transform.position.z);
        Assert.Equal(2f, Game.Health);
    }
}
