/*
 * Models a server that player lasers wear down: ten hits of 10 empty its 100 health. It then
 * shakes and emits particles for two seconds before overloading, which resets it and marks it
 * stunned. While it is stunned, a player inside its trigger is frozen, and PlayerController clears
 * the stun after its own countdown. The fourth overload destroys the server.
 */
using UnityEngine;

public class Server : MonoBehaviour {
    public float health;
    public AnimationCurve curve;
    public Vector3 distance;
    public float shakeSpeed;
    public float damageFlashTime;
    public PlayerController player;

    float shakeTime;
    Vector3 startPosition;
    Vector3 shakePosition;
    float startTime;
    bool isShaking;
    float currDamageTime;
    bool takingDamage;
    Color flashColor;
    int serverOverloadCount;
    bool isStunned;

    // Use this for initialization
    void Start () {
        health = 100f;
        startPosition = this.transform.position;
        randomShake();
        isShaking = false;
        shakeTime = 2f;
        damageFlashTime = 0.1f;
        currDamageTime = 0f;
        takingDamage = false;
        flashColor = new Color(0.5f, 0, 0, 0.75f);
        serverOverloadCount = 0;
    }
	
	// Update is called once per frame
	void Update () {
		if(health <= 0)
        {
            isShaking = true;
        }

        if(isShaking)
        {
            serverShake();
            shakeTime -= Time.deltaTime;
            GetComponent<ParticleSystem>().Play();
            GetComponent<ParticleSystem>().Emit(15);
        }

        // Only reached after shaking has run two seconds. serverExplode restores shakeTime to 2,
        // so this happens once per overload.
        if(shakeTime <= 0)
        {
            isStunned = true;
            serverExplode();
        }

        // The red flash set in takeDamage holds for damageFlashTime (0.1 s) of frames. Then
        // takingDamage clears and the next frame restores white.
        if(!takingDamage)
        {
            GetComponent<SpriteRenderer>().color = Color.white;
        }
        else
        {
            if (currDamageTime < damageFlashTime)
            {
                currDamageTime += Time.deltaTime;
            }
            else
            {
                currDamageTime = 0;
                takingDamage = false;
            }
        }
	}

    public bool getIsStunned()
    {
        return isStunned;
    }
    public void setIsStunned(bool _stunned)
    {
        isStunned = _stunned;
    }

    void randomShake()
    {
        shakePosition = startPosition;
        // Each axis is offset by a random fraction between -1 and 1 of distance, so a distance of
        // (0.2, 0, 0) jitters only along X, by up to 0.2.
        shakePosition.x += Random.Range(-1f, 1f) * distance.x;
        shakePosition.y += Random.Range(-1f, 1f) * distance.y;
        shakePosition.z += Random.Range(-1f, 1f) * distance.z;
        startTime = Time.time;
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Laser")
        {
            takeDamage(10);
        }

        if (other.gameObject.tag == "BossLaser")
        {
            Destroy(other.gameObject);
        }
    }


    void takeDamage(float amount)
    {
        health -= amount;
        if(health <= 0)
        {
            health = 0;
        }
        takingDamage = true;
        GetComponent<SpriteRenderer>().color = flashColor;
    }
    void serverShake()
    {
        // Progress through one shake cycle lasting shakeSpeed seconds. The first half lerps out
        // toward shakePosition and the second half back home, each using doubled curve values.
        // Past 1, a new random target starts the next cycle. With shakeSpeed 1 and a linear curve,
        // 0.25 s in gives t = 0.5, halfway out.
        float percentage = (Time.time - startTime) / shakeSpeed;
        float curvePercentage = curve.Evaluate(percentage);
        if (percentage > 1)
        {
            randomShake();
        }
        else if (percentage < 0.5f)
        {
            transform.position = Vector3.Lerp(startPosition, shakePosition, curvePercentage * 2);
        }
        else
        {
            transform.position = Vector3.Lerp(shakePosition, startPosition, (curvePercentage - 0.5f) * 2);
        }
    }

    void serverExplode()
    {
        isShaking = false;
        health = 100f;
        shakeTime = 2f;
        serverOverloadCount += 1;
        if(serverOverloadCount > 3)
        {
            serverOverloadCount = 0;
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerStay(Collider _other)
    {
        if(_other.gameObject.tag == "Player" && isStunned)
        {
            player.Frozen = true;
        }
        else if (_other.gameObject.tag == "Player")
        {
            player.Frozen = false;
        }
    }

    private void OnTriggerExit(Collider _other)
    {
        if (_other.gameObject.tag == "Player")
        {
            player.Frozen = false;
        }
    }
}
