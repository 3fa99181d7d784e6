using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //Sets all entities respetively to their variable
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().spawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint");
        // Each new scene has its own spawn point, camera, HUD and health UI, so the player's
        // references are rewired here.
        GameObject.FindGameObjectWithTag("Player").transform.position = GameObject.FindGameObjectWithTag("SpawnPoint").transform.position;
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraScript>().Player = GameObject.FindGameObjectWithTag("Player");
        // HUD and HealthUI are found by object name, so renaming them in a scene breaks this.
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerController>().HUD = GameObject.Find("HUD 1");
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerController>().playerHealth = GameObject.Find("HealthUI").GetComponent<PlayerHealth>();
        // Found by the name "Player", not by tag, so the player object must keep that name.
        GameObject.FindGameObjectWithTag("Gun").GetComponentInChildren<PlayerGunScript>().moving = GameObject.Find("Player").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
