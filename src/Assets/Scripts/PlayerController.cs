using UnityEngine;

public class PlayerController : MonoBehaviour {

    float moveHorizontal;
    float moveVertical;
    public float Health;
    bool LockDirection;
    float MaxHealth;
    bool MoveAble;
    public float Speed;
    float RotateSpeed;
    public int keysHeld;
    public GameObject HUD;
    public bool hasKey;
    public PlayerHealth playerHealth;
    public float stunTime;
    static PlayerController instance;
    public bool Frozen;
    Quaternion calibrationQuaternion;
    public TouchPad touch;

    public AudioClip DeathAudio;
    public AudioClip HitAudio;
    public AudioClip WalkAudio;
    public Animation DeathAni;
    public Animation HitAni;
    public Animation IdolAni;
    public Animation WalkAni;
    public GameObject bullet;
    public GameObject spawnPoint;
    public Server server;

    private void Awake() {
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(this.gameObject);
        }
        Frozen = true;
    }

    // Use this for initialization
    void Start () {
        DontDestroyOnLoad(this.gameObject);
        calibrateAccelerometer();
        spawnPoint = GameObject.FindGameObjectWithTag("SpawnPoint");
        Health = 3;
        MoveAble = true;
        Speed = 8;
        LockDirection = false;
        MaxHealth = 3;
        RotateSpeed = 200;
        keysHeld = 0;
        hasKey = false;
        Frozen = true;
        stunTime = 1.5f;
        transform.position = spawnPoint.transform.position;

    }
    public bool getKeyCount() {
        return hasKey;
    }
    public void setKeyCount(bool _key) {
        hasKey = _key;
    }
    public bool getMoveAble() {
        return MoveAble;
    }
    public void setMoveAble(bool _moveAble) {
        MoveAble = _moveAble;
    }
    
    // Update is called once per frame
    void Update () {
        PlayerMove();
        if (Frozen) {
            stunTime -= Time.deltaTime;
        }
        if (stunTime <= 0) {
            Frozen = false;
            stunTime = 1.5f;
            server.setIsStunned(false);
        }
    }
    private void FixedUpdate() {
        RotatePlayer();
    }
    void calibrateAccelerometer()
    {
        Vector3 accelerationSnapshot = Input.acceleration;
        Quaternion rotateQuaternion = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, -1.0f), accelerationSnapshot);
        calibrationQuaternion = Quaternion.Inverse(rotateQuaternion);
    }
    Vector3 fixAcceleration(Vector3 acceleration)
    {
        Vector3 fixedAcceleration = calibrationQuaternion * acceleration;
        return fixedAcceleration;
    }
    void PlayerMove() {
        if (!MoveAble || Frozen) {
            return;
        }
        if (Frozen) {
            moveHorizontal = Input.GetAxis("Horizontal");
            moveVertical = Input.GetAxis("Vertical");
        }
        moveHorizontal = Input.GetAxis("Horizontal");
        moveVertical = Input.GetAxis("Vertical");
        Vector3 vect = new Vector3(moveHorizontal, 0f, moveVertical);
        GetComponent<Rigidbody>().velocity = vect * Speed;
        
        if (Mathf.Abs(moveHorizontal) >= 0.1 || Mathf.Abs(moveVertical) >= 0.1) {
            if (!GetComponent<AudioSource>().isPlaying) {
                GetComponent<AudioSource>().PlayOneShot(WalkAudio);

            }
        } else if(Mathf.Abs(moveHorizontal) <= 0 && Mathf.Abs(moveVertical) <= 0) {
            GetComponent<AudioSource>().Stop();
        }
        
    }
    void PlayerMoveMobile() {
        if (!MoveAble || Frozen) {
            return;
        }
        if (Frozen) {
            moveHorizontal = Input.GetAxis("Horizontal");
            moveVertical = Input.GetAxis("Vertical");
        }
        Vector3 rawAcceleration = Input.acceleration;
        Vector3 fixedAcceleration = fixAcceleration(rawAcceleration);
        Vector3 vect = new Vector3(fixedAcceleration.x, 0f, fixedAcceleration.y);
        GetComponent<Rigidbody>().velocity = vect * Speed;

        if (Mathf.Abs(moveHorizontal) >= 0.1 || Mathf.Abs(moveVertical) >= 0.1) {
            if (!GetComponent<AudioSource>().isPlaying) {
                GetComponent<AudioSource>().PlayOneShot(WalkAudio);

            }
        } else if (Mathf.Abs(moveHorizontal) <= 0 && Mathf.Abs(moveVertical) <= 0) {
            GetComponent<AudioSource>().Stop();
        }

    }
    void RotatePlayerMobile()
    {
        if (LockDirection)
        {
            return;
        }

        Ray cameraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        float rayLength = 0f;
        Plane groundPlane = new Plane(Vector3.up, transform.position);

        if (groundPlane.Raycast(cameraRay, out rayLength))
        {
            Vector3 pointToLook = cameraRay.GetPoint(rayLength);
#if UNITY_EDITOR
            Debug.DrawLine(cameraRay.origin, pointToLook, Color.yellow);
#endif
            Quaternion newRotation = Quaternion.LookRotation(pointToLook - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, RotateSpeed * Time.deltaTime);
        }
    }
    void RotatePlayer()
    {
        if (LockDirection)
        {
            return;
        }

        Ray cameraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        float rayLength = 0f;
        Plane groundPlane = new Plane(Vector3.up, transform.position);

        if (groundPlane.Raycast(cameraRay, out rayLength))
        {
            Vector3 pointToLook = cameraRay.GetPoint(rayLength);
#if UNITY_EDITOR
            Debug.DrawLine(cameraRay.origin, pointToLook, Color.yellow);
#endif
            Quaternion newRotation = Quaternion.LookRotation(pointToLook - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, RotateSpeed * Time.deltaTime);
        }
    }
    public void TakeDamage(float damage_to_take) {
        Debug.Log(damage_to_take);
        Health -= damage_to_take;
        playerHealth.TakeDamage(damage_to_take);
        Health = playerHealth.currentHealth;
        GetComponent<AudioSource>().PlayOneShot(HitAudio);
        MoveAble = false;
        Invoke("HitDelay", 0.2f);
        if (Health <= 0)
        {
            GetComponent<AudioSource>().PlayOneShot(DeathAudio);
            Health = 0;
        }
    }
    void HitDelay() {
        MoveAble = true;
    }
    void KillMe() {
        GetComponent<AudioSource>().PlayOneShot(DeathAudio);
    }
    public void AddHealth(float health_to_add)
    {
        Health += health_to_add;
        if (Health > MaxHealth)
            Health = MaxHealth;
    }
    public void AddMaxHealth() {
        MaxHealth += 1;
    }
    public void SetMaxHealth(float new_health) {
        MaxHealth = new_health;
    }
    void OnTriggerEnter(Collider _other) {
        if(_other.gameObject.tag == "Key")
        {
            keysHeld += 1;
        }
        if (_other.gameObject.tag == "Gear")
        {
            Health += 1;
            if (Health > MaxHealth)
                Health = MaxHealth;
        }
        if(_other.gameObject.tag == "MaxGear")
            AddMaxHealth();
        
    }
}
