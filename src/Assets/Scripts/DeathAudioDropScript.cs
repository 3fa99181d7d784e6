using UnityEngine;

/// <summary>
/// A separate object that outlives the dead enemy, so the death sound can finish. It is destroyed
/// after clip.length seconds.
/// </summary>
public class DeathAudioDropScript : MonoBehaviour
{
    private float timer;
    public AudioClip clip;
    void Start()
    {
        timer = 0;                                      //sets timer to 0
        GetComponent<AudioSource>().PlayOneShot(clip);  //plays the death audio once
    }

    private void FixedUpdate()      //after the death audio is finished playing on this object it is then destroyed
    {
        timer += Time.deltaTime; //track our time lived
        if (timer >= clip.length) //if time lived exceeds the time song, destroy it
        {
            Destroy(gameObject);
        }
    }


}
