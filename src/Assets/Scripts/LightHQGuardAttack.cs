/*
 * Touching the player freezes it for 250 Update frames and pushes the guard 0.25 units away. While
 * the player is not frozen, lasers entering the guard's trigger have their velocity reversed.
 */
using UnityEngine;
using UnityEngine.AI;

public class LightHQGuardAttack : MonoBehaviour
{
    GameObject player;
    [SerializeField]
    bool stunned = false;
    NavMeshAgent agent;
    int delay = 250;

    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (stunned)
        {
            if (delay <= 0)
            {
                player.GetComponent<PlayerController>().Frozen = false;              
                delay = 250;
                stunned = false;
            }
            else
            {
                // The countdown is in frames, not seconds, so how long the freeze lasts depends on
                // the frame rate.
                delay--;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (stunned == false)
            {
                player.GetComponent<PlayerController>().Frozen = true;
                Debug.Log(player.GetComponent<PlayerController>().Frozen);
                delay = 250;
                stunned = true;
            }

            // This runs right after the block above sets stunned, so the first contact also pushes
            // the guard back; the negative MoveTowards step moves it away from the player.
            if (stunned)
            {
                transform.position = Vector3.MoveTowards(transform.position, player.transform.position, -0.25f);
            }
        }

        if (other.tag == "Laser" && player.GetComponent<PlayerController>().Frozen == false)
        {
            other.GetComponent<Rigidbody>().velocity = -other.GetComponent<Rigidbody>().velocity;
        }
    }
}
