/*
 * While its room is under attack, pushes the robot toward the player with a constant force every
 * frame. On touching the player it deals half a point of damage straight through PlayerHealth.
 */
using UnityEngine;

public class RobotSuperSolider : MonoBehaviour {

    GameObject player;
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {

            transform.LookAt(player.transform);
            GetComponent<Rigidbody>().AddForce(transform.forward * 10);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            player.GetComponent<PlayerController>().playerHealth.TakeDamage(0.5f);
        }
    }

}
