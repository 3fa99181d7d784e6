using UnityEngine;

public class HeavyAircraftAttack : MonoBehaviour
{
    HeavyAircraftGun gun;
    HeavyAircraftBomber gun2;
    GameObject player;

    private void Awake()
    {
        gun = GetComponentInChildren<HeavyAircraftGun>();
        gun2 = GetComponentInChildren<HeavyAircraftBomber>();
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // While the room is attacking, the agent re-paths to the player and the gun is triggered
        // every frame.
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            Attack();               //if we attack, do this
            GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(player.transform.position);
        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);     //look at the player the entire time
        // Throttled by the gun's own counter, not by this call.
        gun.Invoke("FireGun", 0.1f);            //Hold the gun off fire, like hold left click invoking FireGun 
    }

    private void Attack2()
    {
        transform.LookAt(player.transform);
        gun2.Invoke("FireGun", 0.1f);
    }
}
