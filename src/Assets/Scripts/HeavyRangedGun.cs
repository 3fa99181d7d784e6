using UnityEngine;

public class HeavyRangedGun : MonoBehaviour
{
    //Our logic for our heavy ranged gun
    private float ShootDelay;

    // Start is called before the first frame update
    void Start()
    {
        ShootDelay = 25;    //our initial shoot delay, as each object is spawned in start, so we wont be spamming objects furiously
    }

    //This function shoots our projectile
    public void FireGun()
    {
        if (ShootDelay <= 0) //if the shoot delay is exhausted
        {
            Instantiate(Resources.Load("Lasers/Wave"), transform.position, transform.rotation); //instantiate(create) our projectile object
            ShootDelay = 100; //then set the delay to a much larger value
        }

        ShootDelay--;
    }

    /// <summary>
    /// Shares ShootDelay with FireGun. When both are called each step, a Wave fires every 50 steps
    /// instead of 100.
    /// </summary>
    public void FireGun2()
    {
        if (ShootDelay <= 0)
        {
            Instantiate(Resources.Load("Lasers/Wave"), transform.position, transform.rotation);
            ShootDelay = 100;
        }

        ShootDelay--;
    }
}
