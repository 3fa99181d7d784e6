/*
 * Gives the player a weapon when they enter this pickup's trigger. Start finds the player's gun
 * and the HUD by tag. When a Player enters, both switch to weaponType, and the pickup hides and
 * stops colliding. It is destroyed only after the collect sound has had time to finish.
 */
using UnityEngine;

public class WeaponPickUp : MonoBehaviour
{
    [SerializeField]
    private PlayerGunScript currentWeapon;

    [SerializeField]
    private AudioClip collectWeapon;

    [SerializeField]
    private int weaponType;

    [SerializeField]
    private HUD HUD;

    void Start()
    {
        currentWeapon = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<PlayerGunScript>();
        HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().PlayOneShot(collectWeapon);
            currentWeapon.ChangeGun(weaponType);
            HUD.changeWeapon(weaponType);
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<SphereCollider>().enabled = false;
            Destroy(this.gameObject, collectWeapon.length);
        }
    }
}
