/*
 * Loads a random variant of the area the current scene belongs to, matching the scene name by
 * prefix. When the name matches no area, it loads the boss scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerLevelPick : MonoBehaviour {

    string current_level;
    private string[] scenes1 = { "Engineering#1", "Engineering#2", "Engineering#3", "Engineering#4", "Engineering#5" };
    private string[] scenes2 = { "Barracks#1", "Barracks#2", "Barracks#3", "Barracks#4", "Barracks#5" }; 
    private string[] scenes3 = { "Refuel#1", "Refuel#2", "Refuel#3", "Refuel#4", "Refuel#5" };
    private string[] scenes4 = { "Hangar#1", "Hangar#2", "Hangar#3", "Hangar#4", "Hangar#5" };
    private string[] scenes5 = { "HQ#1", "HQ#2", "HQ#3", "HQ#4", "HQ#5" };

    // Use this for initialization
    void Start () {
        // Captured once at start, so LoadLevels uses the scene this object began in, not whatever
        // is active when it is called.
        current_level = SceneManager.GetActiveScene().name;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadLevels()
    {
        if (current_level.StartsWith("Engineering"))
        {
            // Random.Range with int bounds excludes the top, giving an index from 0 to 4. From
            // Engineering#3 the next load can be any of Engineering#1 to #5, including
            // Engineering#3 again.
            SceneManager.LoadScene(scenes1[Random.Range(0, scenes1.Length)]);
        }
        else if (current_level.StartsWith("Barracks"))
        {
            SceneManager.LoadScene(scenes2[Random.Range(0, scenes2.Length)]);
        }
        else if (current_level.StartsWith("Refuel"))
        {
            SceneManager.LoadScene(scenes3[Random.Range(0, scenes3.Length)]);
        }
        else if(current_level.StartsWith("Hangar"))
        {
            SceneManager.LoadScene(scenes4[Random.Range(0, scenes3.Length)]);
        }
        else if(current_level.StartsWith("HQ"))
        {
            SceneManager.LoadScene(scenes5[Random.Range(0, scenes3.Length)]);
        }
        else
        {
            SceneManager.LoadScene("BossScene");
        }
    }
}
