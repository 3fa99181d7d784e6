/*
 * Heals the player by 1 on touch and plays a pickup sound. It hides and disables itself at once so
 * it can't be collected twice, then is destroyed after the clip's length.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthPickUp : MonoBehaviour
{
    [SerializeField]
    private AudioClip collectHealth;
    private GameSettings volume;
    private PlayerHealth health;
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().PlayOneShot(collectHealth);

            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<SphereCollider>().enabled = false;

            
            collision.gameObject.GetComponent<PlayerController>().playerHealth.adjustHealth(1);
            // Delaying destruction by the clip length lets this object's AudioSource finish
            // playing.
            Destroy(this.gameObject, collectHealth.length);
        }
    }
}
