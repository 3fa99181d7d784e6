using UnityEngine;

public class FallDeath : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider other)
    {
        // Runs on every physics step while inside, so a target standing in the volume keeps taking
        // 100 damage.
        if (other.tag == "Player")
        {
            other.GetComponent<PlayerController>().TakeDamage(100);
        }
        if (other.tag == "Enemy")
        {
            other.GetComponent<EnemyHealth>().TakeDamage(100);
        }
    }
}
