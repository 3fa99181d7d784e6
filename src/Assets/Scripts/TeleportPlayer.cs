/*
 * Moves the player on to the next area once the boss is dead. Start records the active scene's
 * name. Update checks bossHealth every frame, and when it reports dead it keeps the player across
 * the load, has LoadLevels pick the next scene from that name, plays the teleport sound and moves
 * the player to nextSpawn. LoadScene does not switch scenes until the frame ends, so the lines
 * after it still run in this scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TeleportPlayer : MonoBehaviour
{
    private string current_level;

    private string[] scenes1 = new string[] { "Engineering#1", "Engineering#2", "Engineering#3", "Engineering#4", "Engineering#5" };
    private string[] scenes2 = new string[] { "Barracks#1", "Barracks#2", "Barracks#3", "Barracks#4", "Barracks#5" };
    private string[] scenes3 = new string[] { "Refuel#1", "Refuel#2", "Refuel#3", "Refuel#4", "Refuel#5" };
    private string[] scenes4 = new string[] { "Hangar#1", "Hangar#2", "Hangar#3", "Hangar#4", "Hangar#5" };
    private string[] scenes5 = new string[] { "HQ#1", "HQ#2", "HQ#3", "HQ#4", "HQ#5" };

    public BossHealth bossHealth;

    public PlayerController player;

    public GameObject nextSpawn;

    public AudioClip teleport;

    void Start()
    {
        current_level = SceneManager.GetActiveScene().name;
    }

    void Update()
    {
        if (bossHealth.isDead)
        {
            DontDestroyOnLoad(player);
            LoadLevels();
            GetComponent<AudioSource>().PlayOneShot(teleport);

            player.transform.position = nextSpawn.transform.position;
        }
    }
    public void LoadLevels()
    {
        // Areas run Engineering, Barracks, Refuel, Hangar, HQ, then BossScene, and any other name,
        // BossScene included, goes to Credits. For example "Refuel#3" starts with "Refuel", so
        // Random.Range(0, 5) picks index 0 to 4 from the Hangar scenes.
        if (current_level.StartsWith("Engineering"))
        {
            SceneManager.LoadScene(scenes2[Random.Range(0, scenes2.Length)]);
        }
        else if (current_level.StartsWith("Barracks"))
        {
            SceneManager.LoadScene(scenes3[Random.Range(0, scenes3.Length)]);
        }
        else if (current_level.StartsWith("Refuel"))
        {
            SceneManager.LoadScene(scenes4[Random.Range(0, scenes4.Length)]);
        }
        else if (current_level.StartsWith("Hangar"))
        {
            SceneManager.LoadScene(scenes5[Random.Range(0, scenes5.Length)]);
        }
        else if (current_level.StartsWith("HQ"))
        {
            SceneManager.LoadScene("BossScene");
        }
        else
        {
            SceneManager.LoadScene("Credits");
        }
    }
}
