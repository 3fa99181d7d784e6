/*
 * On every physics step while the room is attacking, it faces the player and schedules FireGun and
 * FireGun2 on each HeavyRangedGun child 0.1 s later.
 */
using UnityEngine;

public class HeavyRangedAttack : MonoBehaviour
{
    HeavyRangedGun[] gun;
    GameObject player;

    private void Awake()
    {
        gun = GetComponentsInChildren<HeavyRangedGun>();
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            Attack();
        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);
        for (int i = 0; i < gun.Length; i++)
            gun[i].Invoke("FireGun", 0.1f);
        // Both calls lower the same ShootDelay on each gun, so its countdown runs twice per step.
        for (int i = 0; i < gun.Length; i++)
            gun[i].Invoke("FireGun2", 0.1f);
    }
}
