/*
 * Checks enemy behaviour in loaded scenes: patrolling, room-bound attacks, damage flashes, deaths,
 * random drops, and each ranged, aircraft, HQ, melee and flame attacker. Most tests call Game.Load
 * for a fresh scene seeded with 1, then build extra enemies with the Enemy helper. That helper
 * ties every enemy to the boss room's trigger, so it attacks only after Game.Place moves the
 * player into that room. Frames then advance through Engine.Run or Game.Place, and the assertions
 * read positions, colliders, health and spawned projectiles.
 */
using System;
using Object = UnityEngine.Object;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Uses the room of the first RangedBossAttack found, so the scene must hold at least one or
    /// the indexing throws.
    /// </summary>
    static RoomTrigger BossRoom => Game.All<RangedBossAttack>()[0].trigger;

    // An enemy of the boss's room, with a gun of its kind in front of it, then its scripts.
    static GameObject Enemy(float x, float z, Type gun, params Type[] scripts)
    {
        var e = Scenes.Make("Test Enemy", x: x, z: z);
        e.AddComponent<NavMeshAgent>();
        e.AddComponent<BoxCollider>();
        e.AddComponent<EnemyTrigger>().trigger = BossRoom;
        Scenes.Make("Sprite", parent: e).AddComponent<SpriteRenderer>();
        // A null gun type gives an enemy with no gun child, which the spawner, boss and
        // flamethrower tests rely on.
        if (gun != null) Scenes.Make("Gun", parent: e, z: 1.6f).AddComponent(gun);
        // The scripts come last, so when AddComponent runs their Awake the agent, collider, room
        // link, sprite and gun already exist.
        foreach (var s in scripts) e.AddComponent(s);
        return e;
    }

    [Fact]
    public void TheSpawnerFillsTheRoomWhoseEnemiesPatrolAndAttackWhileThePlayerIsIn()
    {
        var player = Game.Load();
        var enemies = Game.All<EnemyWalk>();
        var room = GameObject.Find("Room").GetComponent<RoomTrigger>();
        // Under seed 1 the spawner must place one to three enemies, all linked to the scene's
        // Room.
        Assert.InRange(enemies.Length, 1, 3);
        Assert.All(enemies, e => Assert.Same(room, e.GetComponent<EnemyTrigger>().trigger));
        Assert.Equal("Enemies Remaining: " + enemies.Length, Game.Find<Text>("Enemy Count").text);
        var start = enemies[0].transform.position;
        Engine.Run(50);
        Assert.NotEqual(start, enemies[0].transform.position);
        Assert.Contains(enemies[0].GetComponent<NavMeshAgent>().destination, enemies[0].waypoints.Select(w => w.position));
        Assert.False(room.attack);

        // With the player at (14, 0) inside the room for 150 frames, the room switches to attack
        // and enemies land hits; returning to the origin clears the flag.
        Game.Place(player, 14f, 0f, 150);
        Assert.True(room.attack);
        Assert.True(Game.Health < 3f);
        Game.Place(player, 0f, 0f);
        Assert.False(room.attack);
    }

    [Fact]
    public void HitsFlashAnEnemyRedAndAtNoHealthItDiesCountedWithItsDeathSound()
    {
        Game.Load();
        var enemy = Game.All<EnemyHealth>()[0];
        var sprite = enemy.GetComponentInChildren<SpriteRenderer>();
        int left = Game.All<EnemyHealth>().Length;
        // One point tints the sprite pure red at once, and 20 frames later it is white again.
        enemy.TakeDamage(1f);
        Assert.Equal(new Color(1f, 0f, 0f, 1f), sprite.color);
        Engine.Run(20);
        Assert.Equal(Color.white, sprite.color);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the enemy
        // survived.
        Assert.False(enemy == null);

        // Four more points make five in all, which kills; the two frames let the deferred Destroy
        // finish before the death is counted.
        enemy.TakeDamage(4f);
        Engine.Run(2);
        Assert.True(enemy == null);
        Assert.Equal(1, GameObject.Find("Room").GetComponent<RoomTrigger>().enemies_dead);
        Assert.True(Game.All<DeathAudioDropScript>().Single().GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Enemies Remaining: " + (left - 1), Game.Find<Text>("Enemy Count").text);
        Engine.Run(10);
        Assert.Empty(Game.All<DeathAudioDropScript>());
    }

    [Fact]
    public void HalfTheDeadEnemiesDropOneOfTheFivePickUps()
    {
        Game.Load();
        var enemy = Game.All<EnemyHealth>()[0].gameObject;
        // Sixty copies give enough deaths that a half chance falls between 20 and 40 drops.
        var copies = Enumerable.Range(0, 60).Select(i => Object.Instantiate(enemy).GetComponent<EnemyHealth>()).ToList();
        // One frame lets every copy start up before it is hit.
        Engine.Run(1);
        copies.ForEach(c => c.TakeDamage(5f));
        Engine.Run(1);
        var drops = Game.All<WeaponPickUp>().Select(w => w.name).Concat(Game.All<HealthPickUp>().Select(h => h.name)).ToList();
        Assert.InRange(drops.Count, 20, 40);
        // Drops are told apart by object name, and five different names must appear.
        Assert.Equal(5, drops.Distinct().Count());
    }

    [Fact]
    public void RangedEnemiesFireAtThePlayerInTheirRoomAfterTheirDelay()
    {
        var player = Game.Load();
        Enemy(5f, 25f, typeof(LightRangedGun), typeof(LightRangedAttack));
        Enemy(-5f, 25f, typeof(HeavyRangedGun), typeof(HeavyRangedAttack));
        Engine.Run(60);
        Assert.Empty(Game.All<WaveScript>());
        // After only 10 frames in the room nothing has fired, which shows the delay; 40 frames
        // later both shooters have hit.
        Game.Place(player, 0f, 20f, 10);
        Assert.Empty(Game.All<LaserScript>());
        Assert.Empty(Game.All<WaveScript>());
        Engine.Run(40);
        Assert.Equal(2.5f, Game.Health);
    }

    [Fact]
    public void TheLightAircraftHidesWhileItChasesAndBombsWhenClose()
    {
        var player = Game.Load();
        var plane = Enemy(0f, 32f, typeof(LightAircraftGun));
        Scenes.Make("Bomber", parent: plane).AddComponent<LightAircraftBomber>();
        plane.AddComponent<LightAircraftAttack>();
        // Two frames after the player enters, the plane has left z 32 and chases with its collider
        // off and its sprite at half alpha.
        Game.Place(player, 0f, 20f, 2);
        Assert.True(plane.transform.position.z < 31.6f);
        Assert.False(plane.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0.5f, plane.GetComponentInChildren<SpriteRenderer>().color.a);
        Assert.Equal(player.transform.position, plane.GetComponent<NavMeshAgent>().destination);
        Engine.Run(100);
        Assert.True(plane.GetComponent<BoxCollider>().enabled);
        Assert.NotEmpty(Game.All<MultiShotScript>());
    }

    [Fact]
    public void TheHeavyAircraftChasesAndItsHomingBlastHurtsThePlayer()
    {
        var player = Game.Load();
        // The blast starts 3 units ahead and is turned 180 degrees to face the player at the
        // origin; moving aside afterwards must cost no more health.
        Object.Instantiate((GameObject)Resources.Load("Lasers/HomingBlast"), new Vector3(0f, 0f, 3f), Quaternion.Euler(0f, 180f, 0f));
        Engine.Run(5);
        Assert.Equal(2.75f, Game.Health);
        Game.Place(player, 5f, 0f, 30);
        Assert.Equal(2.75f, Game.Health);

        var plane = Enemy(0f, 30f, typeof(HeavyAircraftGun));
        Scenes.Make("Bomber", parent: plane).AddComponent<HeavyAircraftBomber>();
        plane.AddComponent<HeavyAircraftAttack>();
        Game.Place(player, 0f, 20f, 60);
        Assert.True(plane.transform.position.z < 30f);
        Assert.Equal(2.5f, Game.Health);
    }

    [Fact]
    public void TheHeavyHQFiresMultiShotsAndTheGuardStunsAndThrowsLasersBack()
    {
        var player = Game.Load();
        Enemy(5f, 25f, typeof(HeavyHQGun), typeof(HeavyHQAttack));
        // The guard at z 5 and the player's laser at z 3 face each other, so the laser must end up
        // moving toward negative z.
        var guard = Object.Instantiate((GameObject)Resources.Load("Enemies/Light HQ Guard"), new Vector3(0f, 0f, 5f), Quaternion.identity);
        var laser = Object.Instantiate(player.GetComponentInChildren<PlayerGunScript>().bullet, new Vector3(0f, 0f, 3f), Quaternion.identity);
        Engine.Run(10);
        Assert.True(laser.GetComponent<Rigidbody>().velocity.z < 0f);

        Game.Place(player, 0f, 20f, 40);
        Assert.NotEmpty(Game.All<MultiShotScript>());
        // Stepping onto the guard stuns the player, and the stun ends within 80 frames.
        Game.Place(player, 0f, 5f);
        Assert.True(player.Frozen);
        Engine.Run(80);
        Assert.False(player.Frozen);
    }

    [Fact]
    public void HQSpawnersAndReinforcementsCallInGuards()
    {
        var player = Game.Load();
        var spawner = HQSpawner();
        Engine.Run(3);
        Assert.Null(spawner.GetComponent<AudioSource>().clip);
        Assert.Empty(Game.All<LightHQGuardAttack>());
        // The clip is set only once the player enters the room.
        Game.Place(player, 0f, 20f, 3);
        Assert.Equal("R2D2a", spawner.GetComponent<AudioSource>().clip.name);

        // Each call brings one or two guards, to its first and second points.
        for (int i = 0; i < 6; i++)
        {
            // Round 0 reuses the first spawner, so there are six spawners and six radio calls in
            // all.
            if (i > 0) HQSpawner();
            var call = Scenes.Make("Radio");
            SpawnPoints(call);
            call.AddComponent<Reinforcements>();
            Engine.Run(1);
        }
        // Spawners stand at x 5, putting their points at 2 and 8; radios stand at x 0, putting
        // theirs at -3 and 3.
        var xs = Game.All<LightHQGuardAttack>().Select(g => g.transform.position.x).ToList();
        Assert.Equal(6, xs.Count(x => x == 2f));
        Assert.Equal(6, xs.Count(x => x == -3f));
        Assert.Contains(8f, xs);
        Assert.Contains(3f, xs);
    }

    static GameObject HQSpawner()
    {
        var spawner = Enemy(5f, 25f, null);
        spawner.AddComponent<AudioSource>();
        SpawnPoints(spawner);
        spawner.AddComponent<HQSpawner>();
        return spawner;
    }

    static void SpawnPoints(GameObject parent)
    {
        var points = Scenes.Make("Spawner", parent: parent, z: 2f);
        Scenes.Make("Point", parent: points, x: -3f);
        Scenes.Make("Point", parent: points, x: 3f);
    }

    [Fact]
    public void RobotsChargeAndHitAndTheMeleeBossCallsOneAndHits()
    {
        var player = Game.Load();
        var boss = Enemy(0f, 25f, null);
        // The Rigidbody and trigger collider let the boss raise trigger events on contact.
        boss.AddComponent<Rigidbody>();
        boss.GetComponent<BoxCollider>().isTrigger = true;
        boss.AddComponent<MeleeBoss>();
        Game.Place(player, 0f, 20f, 30);
        var robot = Game.All<RobotSuperSolider>().Single();
        Assert.True(robot.GetComponent<Rigidbody>().velocity.z < 0f);
        Assert.True(robot.transform.position.z < 25f);

        // Touching the robot, then the boss, costs one point in total.
        Game.Place(player, robot.transform.position.x, robot.transform.position.z);
        Game.Place(player, boss.transform.position.x, boss.transform.position.z);
        Assert.Equal(2f, Game.Health);
    }

    [Fact]
    public void TheFlamethrowerStopsAndBurns()
    {
        var player = Game.Load();
        // A 4-unit trigger box with particles, parented 1.5 units ahead of the thrower at z 23.
        var flame = Scenes.Make("Flame");
        var box = flame.AddComponent<BoxCollider>();
        box.size = new Vector3(1f, 1f, 4f);
        box.isTrigger = true;
        flame.AddComponent<ParticleSystem>();
        flame.AddComponent<FlameTrigger>();
        var thrower = Enemy(0f, 23f, null);
        flame.transform.SetParent(thrower.transform);
        flame.transform.localPosition = new Vector3(0f, 0f, 1.5f);
        thrower.AddComponent<FlamethrowerAttack>().flame = flame;
        Engine.Run(2);
        Assert.False(flame.GetComponent<BoxCollider>().enabled);

        Game.Place(player, 0f, 20f, 5);
        Assert.True(flame.GetComponent<ParticleSystem>().isPlaying);
        // The thrower must hold still at z 23, to three decimals, while it burns.
        Assert.Equal(23f, thrower.transform.position.z, 3);
        Assert.Equal(2.75f, Game.Health);
    }
}
