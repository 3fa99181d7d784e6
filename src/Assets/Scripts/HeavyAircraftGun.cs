using UnityEngine;

public class HeavyAircraftGun : MonoBehaviour
{

    //Our logic for our heavy aircraft gun
    private float ShootDelay;

    // Start is called before the first frame update
    void Start()
    {
        ShootDelay = 25;    //our initial shoot delay, as each object is spawned in start, so we wont be spamming objects furiously
    }

    //This is what enables our Heavy gun to fire
    public void FireGun()
    {
        if (ShootDelay <= 0) //if the ShotDelay is exhausted
        {
            Instantiate(Resources.Load("Lasers/HomingBlast"), transform.position, transform.rotation); //shoot the HomingBlast!
            ShootDelay = 60; //change delay
        }

        // Counts FireGun calls, not time. The first shot comes on the 26th call, then one every 60
        // calls.
        ShootDelay--;
    }
}
