using UnityEngine;
using UnityEngine.AI;

public class EnemyWalk : MonoBehaviour
{
    NavMeshAgent agent;

    public Transform[] waypoints; //waypoints to navigate around, dynamic array, given in inspector
    public float patrol_speed;  //enemy travel speed. dynamic.
    private int waypointIndex;  //index of the waypoint currently travelled to

    private void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        // Int ranges exclude the max, so the index is 0 to 3 and the speed is 1 to 6.
        waypointIndex = Random.Range(0, 4);
        patrol_speed = Random.Range(1, 7);                      //randomizes enemy speed and waypoints, so they are not all clones of each other
    }

    // Start is called before the first frame update
    void Start()
    {

        
    }

    public void Waypoints(Transform[] _waypoints)
    {
        waypoints = _waypoints;
    }

    // Update is called once per frame
    void Update()
    {
        agent.speed = patrol_speed;
        if (agent.remainingDistance <= 0)
        {
            // A new random waypoint is picked on arrival. It may be the same one again.
            waypointIndex = Random.Range(0, 4);          //chooses random waypoint to navigate to

            // With fewer than four waypoints, picks past the end fall back to index 0, which makes
            // it more likely. An empty array throws here.
            if(waypointIndex >= waypoints.Length)
            {
                waypointIndex = 0;
            }
            agent.destination = waypoints[waypointIndex].position; 
        }
    }
}
