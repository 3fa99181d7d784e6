/*
 * Tracks an enemy's health and flashes its sprite when hit. Once health reaches zero, Update runs
 * Die a single time. Die lets enemies not tagged Boss spawn a random pickup and count toward their
 * room's dead total. Every enemy then leaves a death-audio object behind and is destroyed.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float max_health = 5;
    public float health = 5;
    public AudioClip deathaudio;
    private int dropping;
    private GameObject drop;
    public bool DroppedGoodies;
    private bool DeathAudioPlayed;
    public GameObject audioDrop; 
    

    // Start is called before the first frame update
    void Start()
    {
        // Health always starts full from max_health, replacing any health value set in the
        // Inspector.
        health = max_health;
        DroppedGoodies = false;
        DeathAudioPlayed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            if(DeathAudioPlayed == false)
            { 
                DeathAudioPlayed = true;
            }
            
            if (DroppedGoodies == false)
            {
                Die();
                // Setting this flag means Die runs only once.
                DroppedGoodies = true;
            }          
        }
    }

    public void TakeDamage(float damage)
    {
        health -= damage;
        FlashRed();
        // The flash runs red now, white at 0.1 s, red at 0.2 s and white at 0.3 s, so hits less
        // than 0.3 s apart overlap their scheduled calls.
        Invoke("FlashBack", 0.1f);
        Invoke("FlashRed", 0.2f);
        Invoke("FlashBack", 0.3f);
    }

    void Die()
    {
        if (this.gameObject.tag != "Boss")
        {
            // The integer Range excludes its upper bound, so this gives 1 to 10. Values 1 to 5
            // each give one pickup (10% each) and 6 to 10 give none, so the drop chance is 50%.
            dropping = UnityEngine.Random.Range(1, 11);
            switch (dropping)
            {
                case 1:
                    drop = (GameObject)Resources.Load("Pick-Ups/Default Laser");
                    Instantiate(drop, transform.position, drop.transform.rotation);
                    break;
                case 2:
                    drop = (GameObject)Resources.Load("Pick-Ups/Health PickUp");
                    Instantiate(drop, transform.position, drop.transform.rotation);
                    break;
                case 3:
                    drop = (GameObject)Resources.Load("Pick-Ups/Spread Shot");
                    Instantiate(drop, transform.position, drop.transform.rotation);
                    break;
                case 4:
                    drop = (GameObject)Resources.Load("Pick-Ups/Tri Laser");
                    Instantiate(drop, transform.position, drop.transform.rotation);
                    break;
                case 5:
                    drop = (GameObject)Resources.Load("Pick-Ups/Wide Laser");
                    Instantiate(drop, transform.position, drop.transform.rotation);
                    break;

            }

            // This needs an EnemyTrigger on the same object, and Boss-tagged enemies skip the
            // count.
            GetComponent<EnemyTrigger>().trigger.enemies_dead++;
        }

        // The audio drop is moved first, so the clone appears where the enemy died.
        audioDrop.transform.position = transform.position;
        Instantiate(audioDrop);
        Destroy(gameObject);
    }

    private void FlashRed()
    {
        GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
    }
    private void FlashBack()
    {
        GetComponentInChildren<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }
}
