using UnityEngine;

public class BossLaserBlast : MonoBehaviour
{

    private float Speed; //variable used to propel the bullet foward
    public AudioClip StartShotAudio; //audio played when the gun is fired
    public AudioClip HitAudio; //audio clip when the bullet hits
    private int MaxLifeTime; //life time of the laser
    private float TimeLived; //travel time of the laser
    private float Damage;
    private GameSettings volume;

    private void Start()
    {
        Damage = 4;
        Speed = 300;
        GetComponent<AudioSource>().PlayOneShot(StartShotAudio); //play audio
        // A single push in Start, so Speed sets only the launch speed.
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed); //will launch the bullet forward, by adding forward force which oversides gravity
        TimeLived = 0;
        MaxLifeTime = 4;

    }

    private void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the physics step, so this counts physics time. The
        // laser lives 4 seconds unless it hits something.
        TimeLived += Time.deltaTime; //begin tracking travel time
        if (TimeLived >= MaxLifeTime) //if we exceed the max time, destroy laser
        {
            KillMe();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any collision, not only the player, stops and hides the laser.
        if (collision.gameObject.tag == "Player")       //if it hits the player
        {
            Debug.Log("player got hit");
            collision.gameObject.GetComponent<PlayerController>().playerHealth.TakeDamage(Damage); //function that takes damage
        }
        GetComponent<AudioSource>().PlayOneShot(HitAudio);                                 //play audio
        // The laser is stopped and hidden rather than destroyed, so its AudioSource and
        // ParticleSystem can keep playing for the next second.
        GetComponent<Rigidbody>().velocity = Vector3.zero;          //halt all force, and movement of the laser
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;   //halt all rotation of the laser
        GetComponent<MeshRenderer>().enabled = false;           //cause it to disapear
        GetComponent<ParticleSystem>().Play();                  //play a particle effect
        GetComponent<ParticleSystem>().Emit(10);                //cause a group of particles to emit from the effect
        GetComponent<Light>().enabled = false;                      //turn of the glow lighting
        Invoke("KillMe", 1.0f);                                 //destroy the laser object after one second
    }

    void KillMe()
    {
        Destroy(gameObject);
    }
}
