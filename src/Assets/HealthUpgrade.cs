using UnityEngine;
using UnityEngine.UI;

public class HealthUpgrade : MonoBehaviour
{
    [SerializeField]
    private AudioClip sound;

    public HUD HUD;
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().PlayOneShot(sound);

            //Turn off sprite renderer and collider, will make health invisible and undetectable in game
            collision.GetComponent<PlayerController>().playerHealth.addMaxHealth(1);
            // The maximum is raised first, so this large heal is applied after the extra unit
            // exists.
            collision.GetComponent<PlayerController>().playerHealth.adjustHealth(100000);
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<SphereCollider>().enabled = false;
            // Destroy is delayed by the clip length so the pickup sound is not cut off.
            Destroy(this.gameObject, sound.length);
        }
    }
}
