/*
 * On its first frame, spawns one or two guards loaded from Resources at the Spawner child's first
 * children, and only once.
 */
using UnityEngine;

public class Reinforcements : MonoBehaviour {
    private AudioClip walkietalkie;
    private AudioSource source;
    private GameObject reinforce;
    int range;
    bool reinforced;

	// Use this for initialization
	void Start () {
        reinforce = (GameObject)Resources.Load("Enemies/Light HQ Guard");
        reinforced = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (!reinforced)
        {
            // Int Random.Range excludes 3, so range is 1 or 2 and Spawner must have at least two
            // children.
            range = Random.Range(1, 3);
            for (int i = 0; i < range; i++)
            {
                Instantiate(reinforce, transform.Find("Spawner").GetChild(i).transform.position, transform.Find("Spawner").GetChild(i).transform.rotation);
            }
            reinforced = true;
        }
	}
}
