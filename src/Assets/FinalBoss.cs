/*
 * Runs a boss whose behaviour depends on how much of its health is left, but only while its room
 * trigger reports an attack. Start fixes health at 600 and collects every RangedBossGun under this
 * object. Each frame of an attack, attackState first clears vulnerable and then picks a band by
 * curHealth.
 */
using UnityEngine;

public class FinalBoss : MonoBehaviour
{
    public Server[] servers;
    public BossShield[] shields;

    public float curHealth;
    public float maxHealth;

    public bool vulnerable;

    private GameObject player;
    private RangedBossGun[] weapon;
    public RoomTrigger trigger;
    // Use this for initialization
    void Start()
    {
        curHealth = maxHealth = 600;
        servers = new Server[4];
        shields = new BossShield[8];
        player = new GameObject();
        weapon = GetComponentsInChildren<RangedBossGun>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (trigger.attack)
        {
            attackState();    
        }
    }

    void attackState()
    {
        vulnerable = false;
        // Above 75% (more than 450 of 600), every gun is asked to fire and vulnerable is set back
        // to true, so the flag is true only in this band; the lower bands do nothing.
        if (curHealth > (maxHealth * 0.75f))
        {
            for (int i = 0; i < weapon.Length; i++)
            {
                // Invoke with a delay of 0 schedules FireGun by name; each gun keeps its own delay
                // between shots.
                weapon[i].Invoke("FireGun", 0);
            }
            vulnerableState();      //phase 1

        }
        else if (curHealth <= maxHealth * 0.75f && curHealth > maxHealth * 0.50f)
        {
        }
        else if (curHealth <= maxHealth * 0.50f && curHealth > maxHealth * 0.20f)
        {
        }
        else if (curHealth <= maxHealth * 0.20f && curHealth > 0)
        {
        }
        else
        {
            // Reached once curHealth is 0 or less, but only while the trigger still reports an
            // attack.
            Destroy(this.gameObject);
        }
    }

    void vulnerableState()
    {
        vulnerable = true;
    }
}
