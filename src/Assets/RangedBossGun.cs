/*
 * A boss gun that counts time only while FireGun is being called. It adds the frame time to
 * ShootDelay and, once that reaches 5 s, spawns a copy of bullet at the gun's position and facing.
 */
using UnityEngine;

public class RangedBossGun : MonoBehaviour {
    public GameObject bullet;

    private float ShootDelay;
    private float ShootDelayMax;

    [SerializeField]
    private int GunType;
    public GameObject WaveBullet;
    public GameObject laser;
    public GameObject Grenade;
    // Use this for initialization
    void Start() {
        ShootDelay = 0;
        ShootDelayMax = 5;
    }

    // Update is called once per frame
    void Update() {
    }

    public void FireGun()
    {
        ShootDelay += Time.deltaTime;
        if (ShootDelay >= ShootDelayMax)
        {
            // Resetting to 4 rather than 0 means the first shot comes after 5 s of calls and later
            // shots about every 1 s.
            ShootDelay = 4;

            bullet.transform.position = transform.position;
            bullet.transform.rotation = transform.rotation;
            Instantiate(bullet);
        }
    }
}
