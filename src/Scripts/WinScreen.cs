/*
 * Keeps a win canvas hidden until displayWinScreen is called. That call pauses the game by setting
 * timeScale to zero, freezes the player and shows the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinScreen : MonoBehaviour
{
    public PlayerController Player;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Canvas>().enabled = false;
    }

    public void displayWinScreen()
    {
        
        Debug.Log("In winScreen");
        Time.timeScale = 0;
        
        Player.GetComponent<PlayerController>().Frozen = true;
        Debug.Log("Time Stopped");

        GetComponent<Canvas>().enabled = true;
    }
}
