using UnityEngine;

public class ResumeButton : MonoBehaviour {

    PlayerController player;
	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnClick()
    {
        // Restores normal time and movement, then hides the pause canvas that holds this button.
        Time.timeScale = 1f;
        player.Frozen = false;
        GetComponentInParent<Canvas>().enabled = false;
    }
}
