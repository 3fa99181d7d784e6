/*
 * Handles menu buttons. Hovering makes a button the event system's selection, and switchScenes
 * acts by the button's tag. A StartButton loads one of five Engineering scenes at random, an
 * ExitButton quits, and any other button loads the scene named by its argument.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class menuButtonScript : MonoBehaviour
{
    public AudioClip buttonSelect;
    private string[] scenes = new string[] { "Engineering#1", "Engineering#2", "Engineering#3", "Engineering#4", "Engineering#5" };

    void OnMouseEnter()
    {
        EventSystem.current.SetSelectedGameObject(gameObject);
    }

    void Selected()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonSelect);
    }

    public void switchScenes(string _scene)
    {
        if (gameObject.tag == "StartButton")
        {
            SceneManager.LoadScene(scenes[Random.Range(0, scenes.Length)]);
        }
        else if (gameObject.tag == "ExitButton")
        {
            Application.Quit();
        }
        else
        {
            SceneManager.LoadScene(_scene);
        }
    }
}
