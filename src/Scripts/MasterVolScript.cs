using UnityEngine;
using UnityEngine.UI;

public class MasterVolScript : MonoBehaviour
{
    private GameSettings volume;

    public Slider MasterVolSlider;

    // Start is called before the first frame update
    void Start()
    {
        volume = GameObject.FindGameObjectWithTag("VolumeController").GetComponent<GameSettings>();
    }

    // Update is called once per frame
    void Update()
    {
        // Pushes the slider into shared settings each frame. AudioSource volume takes values from
        // 0 to 1.
        volume.GetComponent<GameSettings>().master_volume = MasterVolSlider.value;
        GetComponent<AudioSource>().volume = volume.GetComponent<GameSettings>().master_volume;
    }
}
