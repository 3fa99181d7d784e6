// Stand-in for the Unity engine: scene loading, where the host lays out each scene's objects
// (scene files are not written), and a navigation agent that walks straight to its destination.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Reset()
        {
            active = default;
            pending = null;
            sceneLoaded = null;
        }

        // At the end of the frame: every object not kept by DontDestroyOnLoad goes, then the host lays out the new scene.
        internal static void LoadPending()
        {
            if (pending == null) return;
            active = new Scene { name = pending };
            pending = null;
            foreach (var g in Engine.objects.Where(g => g.live && !g.keep && g.transform.parent is null).ToList())
                Engine.DestroyNow(g);
            Engine.loading = true;
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            finally { Engine.loading = false; }
            Engine.WakeUp();
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasPath, stopped;

        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get => hasPath ? target : transform.position; set { target = value; hasPath = true; } }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0f;

        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void Stop() => stopped = true;
        public void Resume() => stopped = false;

        internal void Move(float deltaTime)
        {
            if (hasPath && !stopped) transform.position = Vector3.MoveTowards(transform.position, target, speed * deltaTime);
        }
    }
}
