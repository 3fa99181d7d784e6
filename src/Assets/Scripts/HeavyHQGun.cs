using UnityEngine;

public class HeavyHQGun : MonoBehaviour
{
    private float ShootDelay;

    // Start is called before the first frame update
    void Start()
    {
        ShootDelay = 25;
    }

    public void FireGun()
    {
        if (ShootDelay <= 0)
        {
            Instantiate(Resources.Load("Lasers/MultiShot"), transform.position, transform.rotation);
            ShootDelay = 60;
        }

        // Counts FireGun calls: the first shot on the 26th, then one every 60.
        ShootDelay--;
    }
}
