using UnityEngine;

public class LightRangedGun : MonoBehaviour
{
    //Our logic for our light ranged gun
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
            Instantiate(Resources.Load("Lasers/LaserBlast"), transform.position, transform.rotation); //instantiate(create) our projectile object
            ShootDelay = 60; //then set the delay to a much larger value
        }
        // Counts calls, not time. The first shot comes on the 26th call, then one every 60.
        ShootDelay--;
    }


}
