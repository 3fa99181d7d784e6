using UnityEngine;

public class Survival : MonoBehaviour {
    public static Survival instance;
	// Use this for initialization
	
    private void Awake()
    {
        // Keeps one Survival across scene loads; any extra copy destroys its own object.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
