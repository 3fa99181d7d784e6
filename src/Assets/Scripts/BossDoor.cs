/*
 * Opens a door when the player touches it and getKeyCount reports true: it plays the opening clip,
 * hides the door and turns off its collider, destroys it once the clip has finished, and clears
 * the key in the HUD and on the player. When the player stops touching the door, it is shown again
 * and its collider is turned back on.
 */
using UnityEngine;

public class BossDoor : MonoBehaviour
{

    //Audio for door opening
    public AudioClip doorOpening;
    public HUD HUD;
    public PlayerController player;
    private GameSettings volume;

    void Start()
    {
        // Replaces any player set in the Inspector with the object tagged Player.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }

    void OnCollisionEnter(Collision other) //Checks for key to open door with sound effect
    {
        if (other.gameObject.tag == "Player")
        {
            if (player.getKeyCount())
            {
                GetComponent<AudioSource>().PlayOneShot(doorOpening);
                GetComponent<MeshRenderer>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                Destroy(gameObject, doorOpening.length);
                this.HUD.resetKeys();
                player.hasKey = false;

            }
        }
    }

    void OnCollisionExit(Collision other) //Detects player position to reset door
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<MeshRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;
        }
    }

}
