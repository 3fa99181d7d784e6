using UnityEngine;
using UnityEngine.UI;

public class MenuCamera : MonoBehaviour {
    /// <summary>
    /// The music volume is read once from the object tagged VolumeController, so later slider
    /// changes do not reach this source.
    /// </summary>
    private GameSettings volume;
	// Use this for initialization
	void Start () {
        //Find the Volume Manager
        volume = GameObject.FindGameObjectWithTag("VolumeController").GetComponent<GameSettings>();

        //Set the Master Volume from the Volume Manager
        GetComponent<AudioSource>().volume = volume.GetComponent<GameSettings>().master_volume;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
}
