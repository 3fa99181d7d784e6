/*
 * A melee boss. The first time its room trigger reports an attack, it spawns reinforcements from a
 * Resources prefab at its own position and gives them the same trigger. While the attack lasts, it
 * faces the player and is pushed toward them by a force each frame. Touching the player deals 0.5
 * damage.
 */
using UnityEngine;

public class MeleeBoss : MonoBehaviour
{
    private GameObject player;
    int range;
    bool reinforced;

    // Reinforcements
    private GameObject reinforce;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        reinforce = (GameObject)Resources.Load("Enemies/Robot Super-Soldier");

        reinforced = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!reinforced && GetComponent<EnemyTrigger>().trigger.attack)
        {
            // Random.Range with int arguments excludes the upper bound, so Range(1, 2) always
            // returns 1 and exactly one reinforcement spawns.
            range = Random.Range(1, 2);
            for (int i = 0; i < range; i++)
            {
                Instantiate(reinforce, this.transform.position, this.transform.rotation).GetComponent<EnemyTrigger>().trigger = GetComponent<EnemyTrigger>().trigger;
            }
            // Set after spawning, so reinforcements come only once per boss.
            reinforced = true;
        }
        // attack player when in range
        // Inefficient but it works
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            this.transform.LookAt(player.transform);
            this.GetComponent<Rigidbody>().AddForce(transform.forward * 10);
        }
    }

    // Melee boss hits the player
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            player.GetComponent<PlayerController>().playerHealth.TakeDamage(0.5f);
        }
    }
}
