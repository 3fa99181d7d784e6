// Stand-in for the Unity engine: sound, particles, lights, renderers, cameras and assets. It draws nothing and
// plays no sound: it keeps the state that the scripts set and read.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float playingUntil = float.NegativeInfinity;

        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public bool isPlaying => Time.time < playingUntil;

        public void PlayOneShot(AudioClip clip)
        {
            if (clip is null) { Debug.LogError("PlayOneShot was called with a null AudioClip."); return; }
            // Unity's PlayOneShot leaves the source's clip as it was, but this stub also makes the
            // played clip the source's clip.
            this.clip = clip;
            playingUntil = Time.time + clip.length;
        }

        public void Stop() => playingUntil = float.NegativeInfinity;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Here particleCount only grows, while Unity's particles die away after their lifetime.
        /// </summary>
        public void Emit(int count) => particleCount += count;
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    // A blank placeholder for the game's art.
    public class Sprite : Object { }

    public class TextAsset : Object { }

    public class Animation : Behaviour { }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>() is Camera c && c.enabled ? c : null;

        // Projects a screen point through a perspective camera with this field of view.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float x = (position.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height;
            float y = (position.y / Screen.height * 2f - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
