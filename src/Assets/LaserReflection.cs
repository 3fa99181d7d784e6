using UnityEngine;

public class LaserReflection : MonoBehaviour {

    public Transform originalLaser;
    public Transform reflectedLaser;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void OnTriggerEnter(Collider other)
    {
        // Reverses whatever enters. The entering object must have a Rigidbody.
        other.GetComponent<Rigidbody>().velocity = -other.GetComponent<Rigidbody>().velocity;
    }
}
