/*
 * Keeps the audio settings. Awake loads master and SFX volume from PlayerPrefs, defaulting to 1.0,
 * so scripts that read them in Start see the saved values. Start finds the slider scripts and logs
 * each line of the save file if it exists. saveUserSettings writes both slider values to
 * PlayerPrefs, and writes them with the fullscreen flag to that file.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GameSettings : MonoBehaviour
{

    public string FileName;
    int fullscreen;

    public float master_volume = 1.0f;
    public float sfx_volume = 1.0f;

    MasterVolScript BGM_Slider;
    SFX_Script SFX_Slider;
    Fullscreen screenSize;

    public TextAsset asset;
    string assetText;

    void Awake()
    {
        // These keys include the colon and trailing space and must match the keys used in
        // saveUserSettings exactly.
        if (PlayerPrefs.HasKey("Background Volume: "))
        {
            master_volume = PlayerPrefs.GetFloat("Background Volume: ");
        }

        if (PlayerPrefs.HasKey("SFX Volume: "))
        {
            sfx_volume = PlayerPrefs.GetFloat("SFX Volume: ");
        }
    }

    // Use this for initialization
    void Start()
    {
        // saveUserSettings reads these, so it needs Start to have run and both slider objects to
        // exist in the scene.
        BGM_Slider = FindObjectOfType<MasterVolScript>();
        SFX_Slider = FindObjectOfType<SFX_Script>();
        if (!File.Exists("C:\\Users\\Public\\Savegame.txt"))
            return;

        string s = File.ReadAllText("C:\\Users\\Public\\Savegame.txt");

        string[] lines = s.Split('\n');

        foreach (string line in lines)
            Debug.Log(line);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void saveUserSettings()
    {
        //Save Background Volume
        PlayerPrefs.SetFloat("Background Volume: ", BGM_Slider.GetComponent<Slider>().value);

        //Save SFX Volume
        PlayerPrefs.SetFloat("SFX Volume: ", SFX_Slider.GetComponent<Slider>().value);

        //Save Fullscreen Settings
        fullscreen = Screen.fullScreen ? 1 : 0;
        // Opening in Create mode and disposing leaves an empty file before WriteAllText fills it.
        File.Open("C:\\Users\\Public\\Savegame.txt", FileMode.Create).Dispose();

        // Three newline-separated lines: background volume, SFX volume, then 1 or 0 for
        // fullscreen, for example 0.8, 0.5, 1.
        string s = BGM_Slider.GetComponent<Slider>().value.ToString() + '\n' + SFX_Slider.GetComponent<Slider>().value + '\n' + fullscreen;

        File.WriteAllText("C:\\Users\\Public\\Savegame.txt", s);
    }
}
