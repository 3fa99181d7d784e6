/*
 * A laser bolt. Start gives it a fixed velocity of 20 along its forward axis, and FixedUpdate
 * removes it after 4 s. On any collision it deals 0.25 to whichever of the player, a normal enemy,
 * a boss or a refuelling boss it hit, chosen by tag. It then stops, hides, plays its impact
 * particles and is destroyed a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LaserScript : MonoBehaviour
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
        Speed = 20.0f;
        GetComponent<AudioSource>().PlayOneShot(StartShotAudio);
        // Setting velocity directly, instead of pushing with a force as the other shots do, gives
        // the same speed whatever the body's mass.
        GetComponent<Rigidbody>().velocity = transform.forward * Speed;
        TimeLived = 0.0f;
        MaxLifeTime = 4;
    }

    // Update is called once per frame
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
        // Each tag needs the matching script on the hit object; objects with other tags take no
        // damage but still stop the bolt.
        if (collision.gameObject.tag == "Player")
        {
            collision.gameObject.GetComponent<PlayerController>().playerHealth.TakeDamage(Damage);
        }
        if (collision.gameObject.tag == "Enemy")
        {
            collision.gameObject.GetComponent<EnemyHealth>().TakeDamage(Damage);
        }
        if (collision.gameObject.tag == "Boss")
        {
            collision.gameObject.GetComponent<BossHealth>().TakeDamage(Damage);
        }
        if (collision.gameObject.tag == "RefuelBoss")
        {
            collision.gameObject.GetComponent<RefuelBossScript>().TakeDamage(Damage);
        }
        GetComponent<AudioSource>().PlayOneShot(HitAudio);
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<ParticleSystem>().Play();
        GetComponent<Light>().enabled = false;
        Invoke("KillMe", 1f);
    }
    void KillMe()
    {
        Destroy(gameObject);
    }
}
