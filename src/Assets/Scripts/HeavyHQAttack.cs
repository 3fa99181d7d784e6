using UnityEngine;

public class HeavyHQAttack : MonoBehaviour
{
    HeavyHQGun gun;
    GameObject player;

    private void Awake()
    {
        gun = GetComponentInChildren<HeavyHQGun>();
    }

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Fires every frame while the room is attacking. The gun's counter throttles the shots.
        if (GetComponent<EnemyTrigger>().trigger.attack)
        {
            Attack();
        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);
        gun.Invoke("FireGun", 0.1f);
    }
}
