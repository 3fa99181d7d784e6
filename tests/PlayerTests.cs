using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    [Fact]
    public void AxesMoveAndTheMouseAimsOnceTheFreezeWearsOff()
    {
        Engine.Reset();
        new GameObject("SpawnPoint") { tag = "SpawnPoint" }.transform.position = new Vector3(5f, 0f, 5f);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(5f, 40f, 5f);
        camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        player.AddComponent<AudioSource>();
        var controller = player.AddComponent<PlayerController>();
        controller.WalkAudio = AudioClip.Create("walk", 100, 1, 100, false);

        Engine.SetInput("Horizontal", 1f);
        Engine.SetMouse(new Vector3(Screen.width, Screen.height / 2f, 0f));
        Engine.Run(70);
        Assert.True(controller.Frozen);
        Assert.Equal(5f, player.transform.position.x, 3);

        Engine.Run(30);
        Assert.False(controller.Frozen);
        Assert.True(player.transform.position.x > 6f);
        Assert.Equal(1f, player.transform.forward.x, 2);
    }
}
