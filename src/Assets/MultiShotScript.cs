/*
 * A cluster shot. It flies forward after a push of 1000 and, after 0.4 s, splits into one Laser
 * copy per Transform in its hierarchy, each aimed like that Transform and tinted magenta. It then
 * stops, hides and removes itself a second later.
 */
using UnityEngine;

public class MultiShotScript : MonoBehaviour {

    public float Speed;
    public float TimeAlive;
    public float MaxTimeAlive;
    public GameObject Laser;
    public AudioClip FireAudio;
    bool Detonated;
    Transform[] Guns;



    // Use this for initialization
    void Start () {
        Detonated = false;
        // GetComponentsInChildren includes this object's own Transform, so one laser also leaves
        // from the shot's centre along its heading.
        Guns = GetComponentsInChildren<Transform>();
        Speed = 1000.0f;
        TimeAlive = 0.0f;
        MaxTimeAlive = 0.4f;
        GetComponent<AudioSource>().PlayOneShot(FireAudio);
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        TimeAlive += Time.deltaTime;
        if (TimeAlive >= MaxTimeAlive)
        {
            // Detonated limits the split to once; the steps after this block still run on every
            // physics step past 0.4 s and schedule KillMe again each time.
            if (!Detonated)
            {
                // Laser's position, rotation and light colour are changed before each Instantiate,
                // so each copy takes them on. Only the colour is restored afterwards.
                Color standard = Laser.GetComponent<Light>().color;
                foreach (Transform Gun in Guns)
                {
                    Laser.transform.position = Gun.position;
                    Laser.transform.rotation = Gun.rotation;
                    Laser.GetComponent<Light>().color = Color.magenta;
                    
                    Instantiate(Laser);
                }
                Laser.GetComponent<Light>().color = standard;
                Detonated = true;
            }
            GetComponent<SphereCollider>().enabled = false;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<ParticleSystem>().Play();
            GetComponent<ParticleSystem>().Emit(10);
            GetComponent<Light>().enabled = false;
            Invoke("KillMe", 1f);
        }
    }

    void KillMe()
    {
        Destroy(gameObject);
    }
}
