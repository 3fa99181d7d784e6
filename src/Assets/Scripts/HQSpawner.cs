/*
 * Once its NavMeshAgent has reached its destination while the room is attacking, it plays a radio
 * clip and spawns one or two guards loaded from Resources. They appear at the first children of
 * its Spawner child, and this happens only once.
 */
using UnityEngine;
using UnityEngine.AI;

public class HQSpawner : MonoBehaviour
{
    AudioClip walkietalkie;
    NavMeshAgent agent;
    AudioSource source;
    GameObject reinforce;
    int range;
    bool reinforced;

    // Start is called before the first frame update
    void Start()
    {
        walkietalkie = (AudioClip)Resources.Load("Sounds/R2D2a");
        agent = GetComponent<NavMeshAgent>();
        source = GetComponent<AudioSource>();
        reinforce = (GameObject)Resources.Load("Enemies/Light HQ Guard");
        reinforced = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(!reinforced && agent.remainingDistance <= 0)
        {
            agent.Stop();
            if (GetComponent<EnemyTrigger>().trigger.attack)
            {
                source.PlayOneShot(walkietalkie);
                // Range(1, 3) gives 1 or 2, so Spawner needs at least two children.
                range = UnityEngine.Random.Range(1, 3);
                for (int i = 0; i < range; i++)
                {
                    Instantiate(reinforce, transform.Find("Spawner").GetChild(i).transform.position, transform.Find("Spawner").GetChild(i).transform.rotation);
                }
                reinforced = true;
            }
            agent.Resume();
        }
    }
}
