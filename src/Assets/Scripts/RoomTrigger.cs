/*
 * Tracks whether the player is inside this trigger volume. attack follows presence: it is set on
 * enter and stay and cleared on exit. lock_door is set on first entry and not cleared here. The
 * refuel boss reads attack to decide whether to fire.
 */
using UnityEngine;

public class RoomTrigger : MonoBehaviour {
    public bool attack;
    public bool lock_door;
    [SerializeField]
    public int enemies_dead;

    // Use this for initialization
    void Start () {
        attack = false;
        lock_door = false;

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            attack = true;
            lock_door = true;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            attack = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            attack = false;
        }
    }



}
