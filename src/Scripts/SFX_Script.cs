using UnityEngine;
using UnityEngine.UI;

public class SFX_Script : MonoBehaviour
{
    private GameSettings volume;

    public Slider FxSlider;

    // Start is called before the first frame update
    void Start()
    {
        volume = GameObject.FindGameObjectWithTag("VolumeController").GetComponent<GameSettings>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only stores the value. Nothing here applies it to a source.
        volume.GetComponent<GameSettings>().sfx_volume = FxSlider.value;
    }
}
