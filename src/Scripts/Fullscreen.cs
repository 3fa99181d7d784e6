using UnityEngine;
using UnityEngine.UI;

public class Fullscreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Matches the named toggle to the real screen mode on load.
        if(Screen.fullScreen)
        {
            GameObject.Find("Fullscreen").GetComponent<Toggle>().isOn = true;
        }
        else
        {
            GameObject.Find("Fullscreen").GetComponent<Toggle>().isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // check if the toggle is on..
        if (GetComponent<Toggle>().isOn)
        {
            // Copies this object's toggle state to the toggle on the object named Fullscreen every
            // frame.
            GameObject.Find("Fullscreen").GetComponent<Toggle>().isOn = true;
        }
        else
        {
            GameObject.Find("Fullscreen").GetComponent<Toggle>().isOn = false;
        }
    }

    // Called when the user has clicked the button..
    public void onClick()
    {
        // toggle the fullscreen..
        Screen.fullScreen = !Screen.fullScreen;
    }
}
