/*
 * While its room trigger reports an attack, the ranged boss turns toward the player and asks every
 * RangedBossGun under it to fire each frame; each gun applies its own firing delay.
 */
using UnityEngine;

public class RangedBossAttack : MonoBehaviour
{
    RangedBossGun[] gun;
    public RoomTrigger trigger;

    // Use this for initialization
    void Awake()
    {
        // Collected in Awake so the guns and the player are known before the first Update.
        gun = GetComponentsInChildren<RangedBossGun>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Start()
    {

    }

    void Update()
    {
        if (trigger.attack)
        {
            Debug.Log("hit");
            Attack();

        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);
        //Shoot laser
        for (int i = 0; i < gun.Length; i++)
        {
            gun[i].Invoke("FireGun", 0);
        }
    }

	private GameObject player;
}
