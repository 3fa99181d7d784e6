using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a random set of enemies at its Spawner child, then gives each one the Waypoints children
/// and this room's trigger.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    GameObject[] enemies;

    // List of the enemies being currently spawned
    [SerializeField]
    List<GameObject> in_game_enemies = new List<GameObject>();

    /// <summary>
    /// Integer Random.Range excludes the maximum, so Awake spawns 1 to 3 enemies, all at the same
    /// Spawner position.
    /// </summary>
    int num_enemies;

    GameObject enemy;

    // Use this for initialization
    void Awake()
    {
        // Get the number of enemies to be spawned
        num_enemies = Random.Range(1, 4);

        // For each enemy...
        for (int i = 0; i < num_enemies; i++)
        {
            // Instantiate
            enemy = Instantiate(enemies[Random.Range(0, enemies.Length)], transform.Find("Spawner").position, transform.Find("Spawner").rotation);

            // Add to list of in-game enemies
            in_game_enemies.Add(enemy);
        }
    }

    /// <summary>
    /// Wiring happens in Start, after every Awake has run, so all spawned enemies exist in the
    /// list. Each enemy prefab needs EnemyWalk and EnemyTrigger.
    /// </summary>
    void Start()
    {
        // For each enemy in the list of in game enemies...
        for (int i = 0; i < num_enemies; i++)
        {
            // Give them their respective waypoint points
            in_game_enemies[i].GetComponent<EnemyWalk>().waypoints = new Transform[4];

            // The Waypoints child must have at least 4 children, or GetChild throws.
            for (int j = 0; j < 4; j++)
            {
                in_game_enemies[i].GetComponent<EnemyWalk>().waypoints[j] = transform.Find("Waypoints").GetChild(j).transform;
            }
        
            //Give their respect trigger scripts
            in_game_enemies[i].GetComponent<EnemyTrigger>().trigger = GetComponentInChildren<RoomTrigger>();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
