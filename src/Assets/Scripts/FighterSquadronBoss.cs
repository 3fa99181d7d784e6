using UnityEngine;

public class FighterSquadronBoss : MonoBehaviour
{
    /// <summary>
    /// Filled once in Awake, so children added later are not included.
    /// </summary>
    LightAircraftGun[] gun;
    LightAircraftBomber[] gun2;
    public RoomTrigger trigger;

    // enemies player

    GameObject player;
    private int attack_method;

    private void Awake()
    {
        gun = GetComponentsInChildren<LightAircraftGun>();
        gun2 = GetComponentsInChildren<LightAircraftBomber>();       //find (GetComponenents) all enemies light aircraft gun and light aircraft bomber scripts
        player = GameObject.FindGameObjectWithTag("Player");        //find object with the tag "player" and store it
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Range(1, 3) gives 1 or 2, so each frame picks guns or bombers with even odds.
        attack_method = Random.Range(1, 3);     // randomizes the bomber or gun being fired

        if (trigger.attack && attack_method == 1) //if we entered the trigger and the attack method was gun, attack
        {
            Attack();
        }

        if (trigger.attack && attack_method == 2) //if we entered the trigger and the attack method was bomber, attack2
        {
            Attack2();
        }
    }

    private void Attack()
    {
        transform.LookAt(player.transform);                             //look straight at the player
        // Called every frame. Each gun's own ShootDelay counter decides when a shot actually
        // fires.
        for (int i = 0; i < gun.Length; i++)                            //for each gun 
            gun[i].Invoke("FireGun", 0);                                //fire it, when invoked
    }

    private void Attack2()
    {
        transform.LookAt(player.transform);
        for (int i = 0; i < gun2.Length; i++)
            gun2[i].Invoke("FireGun", 0);
    }
}
