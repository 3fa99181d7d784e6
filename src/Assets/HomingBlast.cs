/*
 * A homing shot. It starts with a push of 1000 forward and, every frame, turns toward the
 * Player-tagged object and steps 0.25 units straight at it, on top of its physics motion. It lives
 * for up to 4 s. A collision deals 0.25 if the player was hit, stops and hides the blast, and
 * removes it a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomingBlast : MonoBehaviour
{
    public float Speed;
    public AudioClip StartShotAudio;
    public AudioClip HitAudio;
    int MaxLifeTime;
    float TimeLived;
    float Damage;
    // Use this for initialization
    void Start()
    {
        Damage = 0.25f;
        Speed = 1000.0f;
        GetComponent<AudioSource>().PlayOneShot(StartShotAudio);
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed);
        TimeLived = 0.0f;
        MaxLifeTime = 4;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.position);

        // The step is per frame and not scaled by time, so homing speed rises with frame rate: at
        // 60 fps it moves 15 units a second.
        transform.position = Vector3.MoveTowards(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position, 0.25f);
    }

    void FixedUpdate()
    {
        TimeLived += Time.deltaTime;
        if (TimeLived >= MaxLifeTime)
        {
            KillMe();
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerController>().playerHealth.TakeDamage(Damage);
        }
        GetComponent<AudioSource>().PlayOneShot(HitAudio);
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<ParticleSystem>().Play();
        GetComponent<ParticleSystem>().Emit(10);
        GetComponent<Light>().enabled = false;
        // Disabling the collider means the blast can't hit anything else during its one-second
        // fade.
        GetComponent<Collider>().enabled = false;
        Invoke("KillMe", 1f);
    }
    void KillMe()
    {
        Destroy(gameObject);
    }
}
