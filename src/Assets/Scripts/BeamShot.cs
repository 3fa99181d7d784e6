using UnityEngine;

/// <summary>
/// Cycles gray and harmless for delay seconds, then blue and solid for beamdelay seconds, then
/// back. With 2 and 1 a full cycle takes 3 seconds.
/// </summary>
public class BeamShot : MonoBehaviour
{
    private float delay; //delay before beam shoots out
    private float timer; //internal timer used to track delay

    private float beamdelay; //delay the beam is out for
    private float beamtimer; //internal timer used to track beam length

    void ToggleBeam() //function used to toggle the collider and colour of the beam
    {

        GetComponent<BoxCollider>().enabled = true;
        GetComponent<SpriteRenderer>().color = Color.blue;

        //use to toggle laser status
    }


    // Start is called before the first frame update
    void Start()
    {
        delay = 2f; //sets variables on start because unity GOES
        timer = delay;
        beamdelay = 1f;
        beamtimer = beamdelay;


        GetComponent<BoxCollider>().enabled = false;//deactivate our collider (make sure it doesnt hit us on spawn)
        GetComponent<SpriteRenderer>().color = Color.gray; //Change the color to gray to indicate its offline
    }


    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime; //reduce internal timer by deltaTime of one frame
        // Once timer reaches zero it stays at or below zero until the reset below, so this branch
        // runs every frame the beam is on.
        if (timer <= 0) // if the timer is at or below 0 start the beam
        {
            GetComponent<BoxCollider>().enabled = true; //activate our collider so we can hit the player
            GetComponent<SpriteRenderer>().color = Color.blue; //change the color to indicate we're online
            beamtimer -= Time.deltaTime; //we begin counting the length of out beam, so we can destroy it afterward
            // Both timers are refilled only when the beam ends, which starts the next gray phase.
            if (beamtimer <= 0) //when we hit 0 on our beam, toggle it off, and reset our timers
            {

                GetComponent<BoxCollider>().enabled = false; //turn off our collider
                GetComponent<SpriteRenderer>().color = Color.gray; //change colour
                timer = delay; //reset our timers
                beamtimer = beamdelay; //reset our timers
            }
            //use to toggle laser status
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player") //if the player hits us while the beam is on
        {
            // SendMessage finds TakeDamage by its name string, so renaming that method breaks this
            // call without a compile error.
            collision.GetComponent<PlayerController>().SendMessage("TakeDamage", 2f); //go to PlayerController class and invoke the TakeDamage function, passing 2 as the damage amout
            // The beam is removed after one hit, so it damages the player at most once.
            Destroy(gameObject); //destroy the beam

        }
    }
}
