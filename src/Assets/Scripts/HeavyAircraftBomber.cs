using UnityEngine;

public class HeavyAircraftBomber : MonoBehaviour
{

    //Our logic for our heavy aircraft bomber
    private float ShootDelay;

    // Start is called before the first frame update
    void Start()
    {
        ShootDelay = 25;    //our initial shoot delay, as each object is spawned in start, so we wont be spamming objects furiously
    }

    //This is what enables our Heavy bomber to fire
    public void FireGun()
    {
        if (ShootDelay <= 0) //if the ShotDelay is exhausted
        {
            Instantiate(Resources.Load("Lasers/MultiShot"), transform.position,
                transform.rotation); //shoot the Multishot!
            ShootDelay = 60; //change delay
        }

        // Counts FireGun calls, not time. The first shot comes on the 26th call, then one every 60
        // calls.
        ShootDelay--;
    }
}
