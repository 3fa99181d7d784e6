/*
 * When the player touches the key, it plays the pickup clip, shows a full key on the HUD and marks
 * the player as holding a key. It then hides and disables itself and is destroyed after the clip's
 * length.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyPickUp : MonoBehaviour
{

    [SerializeField]
    private AudioClip collectKey;
    private GameSettings volume;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().PlayOneShot(collectKey);
            // Needs an object tagged HUD that carries the HUD script.
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().GetKey();
            other.GetComponent<PlayerController>().setKeyCount(true);
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(this.gameObject, collectKey.length);
        }
    }
}
