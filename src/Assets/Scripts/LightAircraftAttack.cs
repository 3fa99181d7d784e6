/*
 * While the room is attacking, the aircraft faces the player, fires its gun and goes stealthy
 * (collider off, sprite half-transparent), chasing the player at three times the player's Speed.
 * Within 10 units of its destination it drops a bomb, leaves stealth and returns to its starting
 * speed.
 */
using UnityEngine;

public class LightAircraftAttack : MonoBehaviour
{
    LightAircraftGun gun;
    LightAircraftBomber gun2;
    GameObject player;

    float previous_speed;

    bool stealth = false;

    private void Awake()
    {
        gun = GetComponentInChildren<LightAircraftGun>(); 
        gun2 = GetComponentInChildren<LightAircraftBomber>();
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // This is the agent's speed at Start, which Attack2 restores after a bombing run.
        previous_speed = GetComponent<UnityEngine.AI.NavMeshAgent>().speed;
    }

    // Update is called once per frame
    void Update()
    {
        // The visuals use the stealth value left by the previous frame, because Attack changes it
        // later in this Update.
        if (stealth)
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponentInChildren<SpriteRenderer>().color = new Color(GetComponentInChildren<SpriteRenderer>().color.r, GetComponentInChildren<SpriteRenderer>().color.g, GetComponentInChildren<SpriteRenderer>().color.b, 0.5f);
        }
        else
        {
            GetComponent<BoxCollider>().enabled = true;
            GetComponentInChildren<SpriteRenderer>().color = new Color(GetComponentInChildren<SpriteRenderer>().color.r, GetComponentInChildren<SpriteRenderer>().color.g, GetComponentInChildren<SpriteRenderer>().color.b, 1.0f);
        }
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            Attack();
        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);
        gun.Invoke("FireGun", 0.1f);
        stealth = true;
        Attack2();
    }
    private void Attack2()
        {
            GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(player.transform.position);
            GetComponent<UnityEngine.AI.NavMeshAgent>().speed = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().Speed * 3f;
            // remainingDistance is measured to the player position just set. Attack sets stealth
            // to true each frame before this check can clear it.
            if (GetComponent<UnityEngine.AI.NavMeshAgent>().remainingDistance <= 10)
            {
                gun2.Invoke("FireGun", 0.1f);
                stealth = false;
                GetComponent<UnityEngine.AI.NavMeshAgent>().speed = previous_speed;
            }
        }
}
