using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject Player; //game object, our player
    private float Height;
    public bool locked;     //used to disallow the camera from following the player

    // Start is called before the first frame update
    void Start()
    {
        // Fixed height of 40 units above the player.
        Height = 40; //height relative to the player, used in the vector3 below
        transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + Height, Player.transform.position.z); //set cameras postion relative to the player, plus the height we declared
        // Pitched 90 degrees on x, so the camera looks straight down on the x-z plane.
        transform.rotation = Quaternion.Euler(90f, 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (!locked)
        {
            FollowPlayer();//call this function when the camera is not locked
        }
    }

    void FollowPlayer()
    {
        // Only the position follows. The rotation stays as set in Start.
        transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y + Height, Player.transform.position.z);//set cameras postion relative to the player, plus the height we declared
    }

    /// <summary>
    /// While locked, the camera stays wherever it was last placed.
    /// </summary>
    public void Lock(bool locking) //used to lock to unlock the camera in other scripts
    {
        locked = locking; //locked is set to locking
    }
}
