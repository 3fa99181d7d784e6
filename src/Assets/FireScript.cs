/*
 * Hurts the player standing in fire: 0.25 on entering, then at most one more 0.25 per reset window
 * for as long as they stay inside.
 */
using UnityEngine;

public class FireScript : MonoBehaviour
{
    public float timer;
    public bool InFire;
    public bool burnTriggered;

    // Use this for initialization
    void Start()
    {
        timer = 0.0f;
        InFire = false;
        burnTriggered = false;

    }

    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            InFire = true;
            coll.GetComponent<PlayerController>().playerHealth.TakeDamage(0.25f);
        }
    }


    void OnTriggerExit(Collider coll)
    {
        if (coll.CompareTag("Player"))
        {
            InFire = false;
        }
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        // burnTriggered is cleared about every 0.3 s of accumulated time, so a stay of 1 s gives
        // roughly three extra ticks.
        if (timer >= 0.3f)
        {
            burnTriggered = false;
            timer = 0.0f;
        }
    }

    void OnTriggerStay(Collider coll)
    {
        // InFire is set on enter and cleared on exit, so ticks happen only between those two
        // events.
        if (coll.gameObject.tag == "Player" && InFire == true && burnTriggered == false)
        {
            burnTriggered = true;
            coll.GetComponent<PlayerController>().playerHealth.TakeDamage(0.25f);
        }
    }
}
