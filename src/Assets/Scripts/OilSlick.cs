/*
 * Freezes the player while it stands in this trigger volume and unfreezes it on leaving. The Stay
 * callback keeps setting Frozen, so the player's own stun countdown cannot release it inside the
 * slick.
 */
using UnityEngine;

public class OilSlick : MonoBehaviour {
    GameObject player;
    // Use this for initialization
    void Start () {
        player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other) {
        if (other.tag == "Player")
            player.GetComponent<PlayerController>().Frozen = true;
    }

    private void OnTriggerStay(Collider other) {
        if (other.tag == "Player")
            player.GetComponent<PlayerController>().Frozen = true;
    }

    private void OnTriggerExit(Collider other) {
        if (other.tag == "Player")
            player.GetComponent<PlayerController>().Frozen = false;
    }
}
