/*
 * Spawns projectiles while Fire1 is used and the player controller is not frozen, choosing the
 * projectile and pattern by the integer GunType that ChangeGun sets. Types 0 and 2 fire while the
 * button is held but are rate-limited by a shared delay counter, while types 1 and 3 fire once per
 * press. Each shot moves the prefab's own transform to the muzzle and then instantiates it, so the
 * clone starts at that pose.
 */
using UnityEngine;

public class PlayerGunScript : MonoBehaviour {
    public GameObject Player;
    public GameObject RightGun;
    public GameObject LeftGun;
    public PlayerController moving;
    /// <summary>
    /// Seconds of held fire accumulated since the last standard or scatter shot; it only grows
    /// while FireGun runs, so releasing the button pauses it rather than resetting it.
    /// </summary>
    private float ShootDelay;
    private float ShootDelayMax;
    public int GunType;
    private enum GunTypeList
    {
        Standard = 0,
        Wave = 1,
        Scatter = 2,
        MultiShot = 3
    }
    public HUD HUD;
    public GameObject WaveBullet;
    public GameObject bullet;
    public GameObject Grenade;
    // Use this for initialization
    void Start () {
        GunType = 0;
        ShootDelay = 0;
        ShootDelayMax = .1f;

    }
	
	// Update is called once per frame
	void Update () {
        if (!moving.Frozen) {
            if (Input.GetButtonDown("Fire1") && GunType == 1)
                FireGun(GunType);

            if (Input.GetButton("Fire1") && GunType == 0)
                FireGun(GunType);

            if (Input.GetButton("Fire1") && GunType == 2)
                FireGun(GunType);

            if (Input.GetButtonDown("Fire1") && GunType == 3)
                FireGun(GunType);
        }
    }

    void FireGun(int _laserType)
    {
        switch(GunType)
        {
            case 0:
                // With ShootDelayMax at 0.1 and about 0.0167 s per frame at 60 frames per second,
                // a shot leaves about every sixth held frame.
                ShootDelay += Time.deltaTime;
                if (ShootDelay >= ShootDelayMax)
                {
                    ShootDelay = 0;
                    bullet.transform.position = transform.position;
                    bullet.transform.rotation = transform.rotation;
                    Instantiate(bullet);
                }
                
                break;
            case 1:
                WaveBullet.transform.position = transform.position;
                WaveBullet.transform.rotation = transform.rotation;
                Instantiate(WaveBullet);
                break;
            case 2:
                ShootDelay += Time.deltaTime;
                if (ShootDelay >= ShootDelayMax)
                {
                    ShootDelay = 0;
                    // The prefab's light colour is saved and tinted orange for the three scatter
                    // bullets from the centre, right and left guns, then put back so later
                    // standard shots keep their colour.
                    Color standard = bullet.GetComponent<Light>().color;
                    bullet.GetComponent<Light>().color = new Color(0.905f, 0.525f, 0f);
                    bullet.transform.position = transform.position;
                    bullet.transform.rotation = transform.rotation;
                    Instantiate(bullet);
                    bullet.transform.position = RightGun.transform.position;
                    bullet.transform.rotation = RightGun.transform.rotation;
                    Instantiate(bullet);
                    bullet.transform.position = LeftGun.transform.position;
                    bullet.transform.rotation = LeftGun.transform.rotation;
                    Instantiate(bullet);
                    bullet.GetComponent<Light>().color = standard;
                }
                break;
            case 3:
                Grenade.transform.position = transform.position;
                Grenade.transform.rotation = transform.rotation;
                Instantiate(Grenade);
                break;
            default:
                Debug.Log("there is a problen with yourGun Script");
                break;
        }
    }

    public void ChangeGun(int _newGun)
    {
        GunType = _newGun;
    }
}
