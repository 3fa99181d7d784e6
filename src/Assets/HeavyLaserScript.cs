/*
 * A heavy enemy shot. On spawn it matches its audio volume to the SFX setting, plays its launch
 * clip and gets one push of 500 along its forward axis, then lives for up to 4 seconds. A
 * collision deals 2 damage if the player was hit, then halts and hides the shot, plays an impact
 * burst and removes it a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeavyLaserScript : MonoBehaviour
{
    private GameSettings volume;

    private float Speed;
    public AudioClip StartShotAudio;
    public AudioClip HitAudio;
    int MaxLifeTime;
    float TimeLived;
    float Damage;
    // Use this for initialization
    void Start()
    {
        // Needs an object tagged VolumeController with a GameSettings component in the scene.
        volume = GameObject.FindGameObjectWithTag("VolumeController").GetComponent<GameSettings>();
        GetComponent<AudioSource>().volume = volume.GetComponent<GameSettings>().sfx_volume;
        Damage = 2.0f;
        Speed = 500.0f;
        GetComponent<AudioSource>().PlayOneShot(StartShotAudio);
        GetComponent<Rigidbody>().AddForce(transform.forward * Speed);
        TimeLived = 0.0f;
        MaxLifeTime = 4;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        TimeLived += Time.deltaTime;
        // Removes the shot after 4 s even if it never hit anything.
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
        // The one-second delay lets the hit sound and particles play before the object is gone.
        Invoke("KillMe", 1f);
    }
    void KillMe()
    {
        Destroy(gameObject);
    }
}
