/*
 * Drives a wave projectile that a forward force launches on start. It widens along x each physics
 * step and is removed after three seconds. On any collision it deals 0.25 damage to a Player or
 * Enemy, then disables its collider and sprite, stops its body and is destroyed once the hit sound
 * has finished.
 */
using UnityEngine;

public class WaveScript : MonoBehaviour
{
    public float Speed;
    public AudioClip StartShotAudio;
    public AudioClip HitAudio;

    private int MaxLifeTime;
    private float TimeLived;

    private float Damage;

    // Start is called before the first frame update
    void Start()
    {
        Speed = 1000.0f;
        MaxLifeTime = 3;
        TimeLived = 0.0f;

        Damage = 0.25f;

        GetComponent<AudioSource>().PlayOneShot(StartShotAudio);
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed);
    }

    void FixedUpdate()
    {
        // In FixedUpdate, Time.deltaTime gives the fixed step, so TimeLived counts simulated
        // seconds. With a 0.02 s step the wave grows by about 0.1 × 150 = 15 in x scale before it
        // expires.
        TimeLived += Time.deltaTime;

        if (TimeLived >= MaxLifeTime)
        {
            Destroy(gameObject);
        }
        else
        {
            transform.localScale += new Vector3(0.1f, 0.0f, 0.0f);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerController>().playerHealth.TakeDamage(Damage);
        }

        if (collision.gameObject.tag == "Enemy")
        {
            collision.gameObject.GetComponent<EnemyHealth>().TakeDamage(Damage);
        }

        GetComponent<BoxCollider>().enabled = false;
        GetComponent<AudioSource>().PlayOneShot(HitAudio);
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponentInChildren<SpriteRenderer>().enabled = false;
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        Destroy(gameObject, HitAudio.length);
    }
}
