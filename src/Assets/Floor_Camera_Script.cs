/*
 * Pins the main camera over this floor section. When the player enters, the camera is sent
 * Lock(true) and moved to this object's x and z while keeping its own height; leaving sends
 * Lock(false).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Floor_Camera_Script : MonoBehaviour
{

    public GameObject camera;
    public GameObject player;

    // Use this for initialization
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        camera = GameObject.FindGameObjectWithTag("MainCamera");

    }

    // Update is called once per frame
    void Update()

    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // SendMessage reaches every component on the camera object that has a Lock method.
            camera.gameObject.SendMessage("Lock",true);
            camera.transform.position = new Vector3(this.transform.position.x, camera.transform.position.y, this.transform.position.z);

        }
    }

    void OnTriggerExit(Collider other)

        
    {
        if (other.gameObject.tag == "Player")
        {
            camera.gameObject.SendMessage("Lock", false);
        }
    }
}
