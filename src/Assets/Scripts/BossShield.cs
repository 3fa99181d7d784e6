using UnityEngine;

public class BossShield : MonoBehaviour
{
    public Transform center;
    public float Speed;
    public PlayerHealth player;

    private Vector3 position;

    // Start is called before the first frame update
    void Start()
    {
        Speed = -80f;
        // The offset from center is taken once, so the shield keeps that radius.
        position = transform.position - center.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns the offset about world up by Speed degrees per second. At -80 a full orbit takes
        // 4.5 seconds (360 / 80).
        position = Quaternion.AngleAxis(Speed * Time.deltaTime, Vector3.up) * position;
        
        transform.position = center.position + position;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "BossLaser") //if the other object contact this object is our BOSSLAZER, than ignore it
        {
            return;
        }

        if (other.tag == "Laser")
        {
            // Player lasers bounce back by reversing their velocity. Boss lasers returned above
            // and pass through.
            other.GetComponent<Rigidbody>().velocity = -other.GetComponent<Rigidbody>().velocity;
            
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
            player.TakeDamage(1);
        if (other.gameObject.tag == "BossLaser") //if the other object contact this object is our BOSSLAZER, than ignore it
        {
            return;
        }
    }
}
