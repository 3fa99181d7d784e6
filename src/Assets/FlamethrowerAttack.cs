/*
 * Drives a flamethrower enemy. The flame child starts with its collider off and its particles
 * stopped. Once the room trigger reports an attack, the enemy faces the player and switches the
 * flame on every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class FlamethrowerAttack : MonoBehaviour
{
    public GameObject flame;

    private GameObject player;

    void Start()
    {
        flame.GetComponent<BoxCollider>().enabled = false;
        flame.GetComponent<ParticleSystem>().Stop();

        // Get the player so it can be moved towards them 
        player = GameObject.FindWithTag("Player");
    }

    void Update()
    {
        // Pew
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            GetComponent<NavMeshAgent>().SetDestination(player.transform.position);
            // Attack then overrides this destination with the enemy's own position in the same
            // frame, which keeps the agent standing still while it fires.
            Attack();
        }
    }

    void Attack()
    {
        transform.LookAt(player.transform);

        flame.GetComponent<BoxCollider>().enabled = true;
        flame.GetComponent<ParticleSystem>().Play();
        flame.GetComponent<ParticleSystem>().Emit(10);

        // Flamethrower enemies don't move when they're firing
        GetComponent<NavMeshAgent>().SetDestination(this.transform.position);
    }
}
