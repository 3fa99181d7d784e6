using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scenes, loaded for a test.
static class Game
{
    // Loads a scene as the game would, and lets the player move at once.
    public static PlayerController Load(string scene = "Engineering#1", int seed = 1)
    {
        Engine.Reset();
        // The seed fixes any random choice a scene makes, so a run repeats.
        Random.InitState(seed);
        Scenes.Install();
        SceneManager.LoadScene(scene);
        Engine.Run(2);
        var player = GameObject.FindWithTag("Player")?.GetComponent<PlayerController>();
        // Scenes without a player, such as the menu or credits, return null here.
        if (player != null) player.Frozen = false;
        return player;
    }

    /// <summary>
    /// FindObjectsOfType(Type) returns Object[], so the elements are cast.
    /// </summary>
    public static T[] All<T>() where T : Object => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    // Puts an object there and runs a frame, so that what it now touches hears of it.
    public static void Place(Component c, float x, float z, int frames = 1)
    {
        c.transform.position = new Vector3(x, 0f, z);
        Engine.Run(frames);
    }

    public static float Health => GameObject.FindWithTag("Player").GetComponent<PlayerController>().playerHealth.currentHealth;
}
