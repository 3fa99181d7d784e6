using UnityEngine;

public class BossHealth : MonoBehaviour
{

    //Variables needed for boss health
    public float health;
    public bool isDead;
    public AudioClip deathaudio;
    private GameSettings volume;
    public Canvas load;
    public GameObject deadDrop;

    void Start()
    {
        health = 100;
        isDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Die destroys this object, so this branch runs on one frame only.
        if (health <= 0)
        {
            isDead = true;
            Die();
        }
    }

    public void TakeDamage(float damage) //apply damage
    {
        health -= damage;
    }

    void Die() //Destroy boss, load next scene, spawn the death drop
    {
        load.GetComponent<Canvas>().enabled = true;
        // Invoked by name after 5 seconds, while the loading canvas is already showing.
        load.GetComponent<LoadingScreen>().Invoke("LoadLevelBoss", 5);
        // The drop is moved before Instantiate so the copy appears where the boss was.
        deadDrop.transform.position = transform.position;
        Instantiate(deadDrop);
        Destroy(gameObject);
    }
}
