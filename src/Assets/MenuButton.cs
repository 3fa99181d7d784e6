using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnClick()
    {
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        // Time.timeScale is set back to 1 because the Escape pause sets it to 0.
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1;

    }
}
