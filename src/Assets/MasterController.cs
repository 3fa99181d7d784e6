/*
 * Watches the level state each frame. When the player's health first reaches 0, it unlocks the
 * camera, shows the loading canvas, stops every AudioSource, schedules LoadingScreen.LoadLevels
 * two seconds later and resets the player's gun to type 0. It also refreshes the enemy counter
 * whenever the number of Enemy-tagged objects changes. Holding Escape freezes time and the player
 * and shows the pause canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MasterController : MonoBehaviour {

    public AudioClip DeathAudio;

    //The requirement varibales for it to be alive
    public bool Player_Alive;

    GameObject[] Enemies;
    int Enemies_Count;
    
    public GameObject Enemy_HUD;
    GameObject Player;

    public Canvas pause;
    public Canvas load;
    AudioSource[] allAudio;

	// Use this for initialization
	void Start () {

        //Start the victory and defeat variables
        Player_Alive = true;
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Enemies_Count = 0;
        Player = GameObject.FindGameObjectWithTag("Player");

        pause.GetComponent<Canvas>().enabled = false;
        load.GetComponent<Canvas>().enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
        float health = Player.GetComponent<PlayerController>().playerHealth.currentHealth;
        // Player_Alive turns false here, so the death sequence runs only once even though health
        // stays at 0.
        if (health <= 0 && Player_Alive)
        {
            Player_Alive = false;

            GameObject MainCamera = GameObject.FindWithTag("MainCamera");
            MainCamera.GetComponent<CameraScript>().locked = false;

            load.GetComponent<Canvas>().enabled = true;
            if(load.GetComponent<Canvas>().enabled == true)
            {
                // Every AudioSource in the scene is stopped, including music.
                allAudio = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

                foreach(AudioSource s in allAudio)
                {
                    s.Stop();
                }
            }
            // Invoke uses scaled time, so a time scale of 0 would hold back the reload.
            load.GetComponent<LoadingScreen>().Invoke("LoadLevels", 2f);

            Player.GetComponentInChildren<PlayerGunScript>().ChangeGun(0);
        }

        EnemyCounter();

        // GetKey is true on every frame the key is held; this branch only opens the pause menu.
        if(Input.GetKey(KeyCode.Escape))
        {
            Time.timeScale = 0.0f;
            Player.GetComponent<PlayerController>().Frozen = true;
            pause.GetComponent<Canvas>().enabled = true;
        }
    }

    void EnemyCounter()
    {
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        // Enemies_Count starts at 0, so the HUD is first written once at least one enemy exists;
        // for example, going from 5 objects to 4 writes 4.
        if (Enemies_Count != Enemies.Length)
        {
            Enemies_Count = GameObject.FindGameObjectsWithTag("Enemy").Length;

            Enemy_HUD.GetComponent<EnemyCounterScript>().SetEnemyCount(Enemies_Count);
        }
    }
}
