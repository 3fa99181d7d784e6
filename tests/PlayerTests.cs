/*
 * Checks the player side of the game: movement and aim after the starting freeze, one player kept
 * across scene loads, gun firing patterns, the gear health display, and pick-ups, upgrades and the
 * key door. Each test starts from Game.Load or Engine.Reset and drives input through
 * Engine.SetInput and Engine.SetMouse, then runs frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void AxesMoveAndTheMouseAimsOnceTheFreezeWearsOff()
    {
        Engine.Reset();
        // The player starts at this spawn point, so x stays 5 while frozen.
        new GameObject("SpawnPoint") { tag = "SpawnPoint" }.transform.position = new Vector3(5f, 0f, 5f);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(5f, 40f, 5f);
        // A pitch of 90 points the camera straight down from 40 above, so the mouse at the right
        // edge and mid-height aims along +x.
        camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        var controller = player.AddComponent<PlayerController>();
        controller.WalkAudio = AudioClip.Create("walk", 100, 1, 100, false);

        Engine.SetInput("Horizontal", 1f);
        Engine.SetMouse(new Vector3(Screen.width, Screen.height / 2f, 0f));
        // After 70 frames the freeze still holds, and by frame 100 it has worn off and the player
        // has moved more than a unit right.
        Engine.Run(70);
        Assert.True(controller.Frozen);
        Assert.Equal(5f, player.transform.position.x, 3);

        Engine.Run(30);
        Assert.False(controller.Frozen);
        Assert.True(player.transform.position.x > 6f);
        Assert.Equal(1f, player.transform.forward.x, 2);
    }
}

public class PlayerLevelTests
{
    [Fact]
    public void OnePlayerLivesOnAcrossLevelsAndStartsAtTheSpawnPoint()
    {
        var player = Game.Load();
        // Moving the player first shows that the next scene places it back at that scene's spawn
        // point.
        Game.Place(player, 5f, 5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Barracks#2");
        Engine.Run(3);
        Assert.Same(player.gameObject, GameObject.FindWithTag("Player"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Equal(Vector3.zero.x, player.transform.position.x);
        Assert.Equal(0f, player.transform.position.z);
        Assert.Same(GameObject.Find("HealthUI").GetComponent<PlayerHealth>(), player.playerHealth);
    }

    [Fact]
    public void TheStandardGunFiresEachTenthOfASecondNotWhileFrozenAndItsLasersHurt()
    {
        var player = Game.Load();
        var enemy = Game.All<EnemyHealth>()[0];
        // With its agent off, the enemy stays at z 6 in the line of fire.
        enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        Game.Place(enemy, 0f, 6f);
        Engine.SetMouse(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
        Engine.SetInput("Fire1", 1f);
        player.Frozen = true;
        // Fire held while frozen must spawn no laser.
        Engine.Run(20);
        Assert.Empty(Game.All<LaserScript>());

        player.Frozen = false;
        Engine.Run(50);
        Assert.InRange(Game.All<LaserScript>().Length, 8, 10);
        Assert.InRange(enemy.health, 0f, 4.5f);
        // Every hit takes a multiple of a quarter point, so the remaining health divides evenly by
        // 0.25.
        Assert.Equal(0f, enemy.health % 0.25f);
    }

    [Fact]
    public void WaveAndMultiShotFireOncePerPressAndScatterFiresThree()
    {
        var player = Game.Load();
        var gun = player.GetComponentInChildren<PlayerGunScript>();
        Engine.SetInput("Fire1", 1f);
        // Gun 1 fires one wave for the whole 20-frame hold.
        gun.ChangeGun(1);
        Engine.Run(20);
        Assert.Single(Game.All<WaveScript>());

        gun.ChangeGun(3);
        // Releasing Fire1 for a frame makes the next hold count as a new press.
        Engine.SetInput("Fire1", 0f);
        Engine.Run(1);
        Engine.SetInput("Fire1", 1f);
        Engine.Run(5);
        Assert.Single(Game.All<MultiShotScript>());
        Assert.Empty(Game.All<LaserScript>());
        // After 20 more frames there are four lasers where there were none.
        Engine.Run(20);
        Assert.Equal(4, Game.All<LaserScript>().Length);

        gun.ChangeGun(2);
        Engine.Run(6);
        // Gun 2 adds three lasers to the four already there.
        Assert.Equal(7, Game.All<LaserScript>().Length);
        Assert.Equal(Color.white, gun.bullet.GetComponent<Light>().color);
    }
}

public class HealthTests
{
    [Fact]
    public void AQuarterHitLeavesTwoAndThreeQuartersWithTheLastGearQuarteredAndAFlash()
    {
        Game.Load();
        var health = Game.Find<PlayerHealth>("HealthUI");
        health.TakeDamage(0.25f);
        // Each gear holds one point, so 2.75 shows two full gears and a quarter gear.
        Assert.Equal(2.75f, health.currentHealth);
        Assert.Equal(new[] { state.full, state.full, state.quater }, health.playerHealth.Select(g => g.currentImage));
        Assert.Equal("Gear Quater", health.playerHealth[2].GetComponent<UnityEngine.UI.Image>().sprite.name);
        Engine.Run(1);
        Assert.Equal(0.5f, health.damageFlash.color.a);
        Engine.Run(50);
        Assert.True(health.damageFlash.color.a < 0.01f);

        health.TakeDamage(1.5f);
        // 1.25 left reads as one full gear, one three-quarter gear and an empty one; 0.5 left
        // reads as a half gear and two empties.
        Assert.Equal(new[] { state.full, state.three_quater, state.empty }, health.playerHealth.Select(g => g.currentImage));
        health.TakeDamage(0.75f);
        Assert.Equal(new[] { state.half, state.empty, state.empty }, health.playerHealth.Select(g => g.currentImage));
        health.TakeDamage(5f);
        // Damage beyond what remains stops at zero.
        Assert.Equal(0f, health.currentHealth);
        Assert.All(health.playerHealth, g => Assert.Equal(state.empty, g.currentImage));
    }

    [Fact]
    public void AHitSentToThePlayerLowersItsHealthAndHoldsItBriefly()
    {
        var player = Game.Load();
        player.SendMessage("TakeDamage", 0.5f);
        Assert.Equal(2.5f, player.Health);
        Assert.Equal(2.5f, Game.Health);
        // A hit also blocks movement for under 15 frames.
        Assert.False(player.getMoveAble());
        Engine.Run(15);
        Assert.True(player.getMoveAble());
    }

    [Fact]
    public void TheMaximumGrowsAGearAtATimeUpToEight()
    {
        Engine.Reset();
        Scenes.Install();
        // Halving HealthUI on load checks that new gears keep a local scale of one whatever their
        // parent's scale.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => GameObject.Find("HealthUI").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Engineering#1");
        Engine.Run(2);
        var health = Game.Find<PlayerHealth>("HealthUI");
        // Seven raises from the starting three would reach ten, but the maximum stops at eight.
        for (int i = 0; i < 7; i++) health.addMaxHealth(1);
        Assert.Equal(8f, health.maxHealth);
        Assert.Equal(8, health.playerHealth.Count);
        Assert.Equal(8, health.GetComponentsInChildren<Gear>().Length);
        Assert.All(health.playerHealth, g => Assert.Equal(Vector3.one, g.transform.localScale));
        // Health already at the maximum stays at eight.
        health.adjustHealth(3f);
        Assert.Equal(8f, health.currentHealth);
    }
}

public class PickUpTests
{
    static string Icon(GameObject icon) => icon.GetComponent<UnityEngine.UI.Image>().sprite.name;

    [Fact]
    public void PickUpsChangeTheGunHealTheKeyShowsAndEachGoes()
    {
        var player = Game.Load();
        var hud = Game.Find<HUD>("HUD 1");
        var pickUp = Object.Instantiate((GameObject)Resources.Load("Pick-Ups/Tri Laser"), new Vector3(5f, 0f, 5f), Quaternion.identity);
        // One frame lets the pick-up start up before the player touches it.
        Engine.Run(1);
        Game.Place(player, 5f, 5f, 10);
        Assert.Equal(2, player.GetComponentInChildren<PlayerGunScript>().GunType);
        Assert.Equal("TriGun", Icon(hud.RenderWeapon));
        Assert.True(pickUp == null);

        // Losing one point first lets the health pick-up show that it heals back to three.
        player.playerHealth.TakeDamage(1f);
        Object.Instantiate((GameObject)Resources.Load("Pick-Ups/Health PickUp"), new Vector3(-5f, 0f, 5f), Quaternion.identity);
        Game.Place(player, -5f, 5f);
        Assert.Equal(3f, Game.Health);

        Assert.Equal("EmptyKey", Icon(hud.RenderKey));
        // The key sits at (0, -8) in this scene.
        Game.Place(player, 0f, -8f);
        Assert.Equal("FullKey", Icon(hud.RenderKey));
        Assert.True(player.getKeyCount());
    }

    [Fact]
    public void AnUpgradeAddsAFilledGear()
    {
        var player = Game.Load();
        player.playerHealth.TakeDamage(1.5f);
        var upgrade = Scenes.Make("Upgrade", x: 5f);
        upgrade.AddComponent<AudioSource>();
        upgrade.AddComponent<SpriteRenderer>();
        upgrade.AddComponent<SphereCollider>().isTrigger = true;
        upgrade.AddComponent<HealthUpgrade>().Set("sound", Scenes.Sound("Upgrade"));
        Engine.Run(1);
        Game.Place(player, 5f, 0f);
        // From 1.5 left, the upgrade adds a fourth gear and fills all four.
        Assert.Equal(4f, Game.Health);
        Assert.Equal(4, player.playerHealth.playerHealth.Count);
        Assert.All(player.playerHealth.playerHealth, g => Assert.Equal(state.full, g.currentImage));
        Assert.False(upgrade.GetComponent<SphereCollider>().enabled);
    }

    [Fact]
    public void TheBossDoorOpensOnlyWithTheKeyAndTakesIt()
    {
        var player = Game.Load();
        var door = GameObject.Find("BossDoor");
        Game.Place(player, 0f, 12f);
        // Touching the door without the key and walking away leaves it shut.
        Game.Place(player, 0f, 0f);
        Assert.True(door.GetComponent<MeshRenderer>().enabled);

        Game.Place(player, 0f, -8f);
        // With the key, the door hides at once, the key is spent, and the door is destroyed within
        // ten frames.
        Game.Place(player, 0f, 12f);
        Assert.False(door.GetComponent<MeshRenderer>().enabled);
        Assert.False(player.hasKey);
        Assert.Equal("EmptyKey", Icon(Game.Find<HUD>("HUD 1").RenderKey));
        Engine.Run(10);
        Assert.True(door == null);
    }
}
