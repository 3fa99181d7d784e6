/*
 * Deals 0.25 damage once when the player enters, by sending TakeDamage to every component on the
 * player's object that has that method.
 */
using UnityEngine;

public class FlameTrigger : MonoBehaviour
{

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Debug.Log("HI");
            collision.GetComponent<PlayerController>().SendMessage("TakeDamage", 0.25f);
        }
    }
}
