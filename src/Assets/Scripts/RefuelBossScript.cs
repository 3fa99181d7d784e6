/*
 * Runs a boss that wanders between random NavMesh waypoints and fires a laser from every gun while
 * its RoomTrigger reports the player inside. It drops oil when hit outside a short cooldown. At
 * 150 health it lights up once and turns every object tagged Oil into fire. At zero it hides
 * itself, shows the loading canvas and destroys itself. Update, FixedUpdate and TakeDamage share
 * health, the hit flag and the timers.
 */
using UnityEngine;

public class RefuelBossScript : MonoBehaviour {
    public GameObject OilDrop;
    public GameObject Laser;
    public GameObject[] OilDropped;
    public GameObject FirePrefab;
    public GameObject RoomEnterTrigger;
    public Transform[] Guns;
    public GameObject DeathAudioDropper;
    public Canvas load;
    [SerializeField]
    private RoomTrigger trigger;

    public Transform[] Waypoints;
    public float health;
    /// <summary>
    /// Set by TakeDamage and cleared by FixedUpdate after OilDropDelayMax seconds, so hits inside
    /// that window still cost health but play no sound and drop no oil.
    /// </summary>
    private bool hit;
    public bool FireTriggered;
    public AudioClip HitAudio;
    public AudioClip AngryAudio;
    // Use this for initialization
    void Start () {
        
        health = 400f;
        FireTriggered = false;
        OilDropDelayMax = 0.8f;
        OilDropDelay = 0f;
        hit = false;
        fireTimer = 0;
    }
    public float OilDropDelay;
    public float OilDropDelayMax;
    public float fireTimer;
    // Update is called once per frame
    void Update () 
    {
        if (health <= 0)
        {
            GetComponentInChildren<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            for (int i = 0; i < Guns.Length; i++)
            {
                Destroy(Guns[i]);
            }
            DeathAudioDropper.transform.position = this.transform.position;
            Instantiate(DeathAudioDropper);
            load.GetComponent<Canvas>().enabled = true;
            // Invoke is scheduled on the loading screen component rather than on this boss, which
            // is destroyed at the end of this frame.
            load.GetComponent<LoadingScreen>().Invoke("LoadLevelBoss", 5);
            Destroy(this.gameObject);
            
        }
        // FireTriggered makes this enrage run only once. With 400 starting health, at least 250
        // damage must land before it happens.
        if(health <= 150f && !FireTriggered)
        {
            FireTriggered = true;
            OilDropped = GameObject.FindGameObjectsWithTag("Oil");

            Light RedLight = GetComponentInChildren<Light>();
            RedLight.enabled = true;
            GetComponent<AudioSource>().PlayOneShot(AngryAudio);
            foreach (GameObject OIL in OilDropped)
            {
                FirePrefab.transform.position = OIL.transform.position;
                Instantiate(FirePrefab);
            }
            for (int i = 0; i < OilDropped.Length;i++)
            {
                Destroy(OilDropped[i]);
            }

        }

        GetComponentInChildren<Transform>().rotation = new Quaternion(0, 0, 0, 0);
        //check if robot has reached destination
        if (GetComponent<UnityEngine.AI.NavMeshAgent>().remainingDistance <= 1)
        {
            // Coming within one unit of the current target picks a new random waypoint. If the
            // player is in the room, it also fires a volley, on top of the timed volley in
            // FixedUpdate.
            GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(Waypoints[Random.Range(0, Waypoints.Length)].position);
            //if trigger is not touched then dont attack
            if (trigger.attack)
            {
                for (int i = 0; i < Guns.Length; i++)
                {
                    Laser.transform.position = Guns[i].transform.position;
                    Laser.transform.rotation = Guns[i].transform.rotation;

                    Instantiate(Laser);
                }
            }
        }
    }
    private void FixedUpdate()
    {
        if (hit)
        {
            OilDropDelay += Time.deltaTime;
            if (OilDropDelay >= OilDropDelayMax)
            {
                hit = false;
                OilDropDelay = 0;
            }

        }
        fireTimer += Time.deltaTime;
        // Accumulated fixed-step time gives one volley per second while the player is in the room.
        if(fireTimer >= 1)
        {
            fireTimer = 0;
            if (trigger.attack)
            {
                for (int i = 0; i < Guns.Length; i++)
                {
                    Laser.transform.position = Guns[i].transform.position;
                    Laser.transform.rotation = Guns[i].transform.rotation;

                    Instantiate(Laser);
                }
            }
        }
    }
    public void TakeDamage(float _dmg)
    {
        health -= _dmg;
        if(!hit)
        {
            GetComponent<AudioSource>().PlayOneShot(HitAudio);
            hit = true;
            OilDrop.transform.position = transform.position;
            OilDrop.transform.rotation = Quaternion.Euler(90, 0, 0);
            Instantiate(OilDrop);
        }
    }
}
