// Stand-in for the Unity engine: the frame loop and the few host calls that Unity has no name for
// (run frames, start again, set the input, register a resource, make a prefab).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loading;

        // Set by Application.Quit: the host ends its run.
        public static bool quitRequested { get; internal set; }

        // Starts again from nothing: no objects, resources, scene handlers, input or time.
        public static void Reset()
        {
            foreach (var g in objects) Mark(g);
            objects.Clear();
            behaviours.Clear();
            resources.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics.contacts.Clear();
            Physics.ignored.Clear();
            Input.held.Clear();
            Input.last.Clear();
            Input.mousePosition = Vector3.zero;
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            SceneManager.Reset();
            EventSystem.current = null;
            quitRequested = false;
        }

        public static void SetInput(string name, float value) => Input.held[name] = value;
        public static void SetMouse(Vector3 position) => Input.mousePosition = position;
        public static void Register(string path, Object asset) => resources[path] = asset;

        // A template that is never live: it gets no calls and no find returns it.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !quitRequested; i++) Frame();
        }

        static void Frame()
        {
            // Each frame here runs exactly one fixed step, and deltaTime is fixedDeltaTime times
            // timeScale, while Unity's deltaTime is the real frame time and FixedUpdate may run
            // zero or several times in a frame.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            StartAll();
            if (Time.timeScale > 0f)
            {
                CallAll("FixedUpdate");
                Physics.Step();
            }
            StartAll();
            // Only FixedUpdate and Update are sent each frame, so a script's LateUpdate never runs
            // in this stub, though Unity calls it after every Update.
            CallAll("Update");
            foreach (var call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.target.destroyed) Call(call.target, call.method, new object[0]);
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            SceneManager.LoadPending();
            Input.last.Clear();
            foreach (var held in Input.held) Input.last[held.Key] = held.Value;
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.live && g.activeInHierarchy).ToList();

        static IEnumerable<MonoBehaviour> Running() =>
            behaviours.Where(b => !b.destroyed && b.gameObject.live && b.gameObject.activeInHierarchy).ToList();

        // Awake for every live, active behaviour that has not had it; held back while a scene is laid out.
        internal static void WakeUp()
        {
            if (loading) return;
            foreach (var b in Running().Where(b => !b.awoken))
            {
                b.awoken = true;
                // Only Awake is sent here, while Unity sends OnEnable right after it; this stub
                // never sends OnEnable.
                Call(b, "Awake", new object[0]);
            }
        }

        static void StartAll()
        {
            foreach (var b in Running().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start", new object[0]);
            }
        }

        static void CallAll(string method)
        {
            foreach (var b in Running().Where(b => b.started && b.enabled))
                Call(b, method, new object[0]);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        // Calls a script's method, if it has one; an exception in it is logged with its stack and the frame goes on,
        // unless the caller takes it.
        static bool Call(MonoBehaviour target, string name, object[] args, bool rethrow = false)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(target, Arguments(m, args)); }
            catch (TargetInvocationException e)
            {
                if (rethrow) ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static object[] Arguments(MethodInfo m, object[] args)
        {
            var parameters = m.GetParameters();
            if (parameters.Length == 0) return null;
            var type = parameters[0].ParameterType;
            object value = args.Length == 0 ? null : args[0];
            if (value != null && !type.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, type);
            return new[] { value };
        }

        // Sends a message to every MonoBehaviour of the object; true when one of them has the method.
        internal static bool Send(GameObject target, string name, object[] args, bool logErrors)
        {
            bool received = false;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, name, args, !logErrors);
            return received;
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.time + delay));

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null) return;
            if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else destroys.Add((obj, Time.time + delay));
        }

        /// <summary>
        /// No OnDisable or OnDestroy message reaches the destroyed scripts here, while Unity calls
        /// both on the scripts it destroys.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
                c.destroyed = true;
                return;
            }
            var g = (GameObject)obj;
            g.transform.parent?.children.Remove(g.transform);
            Mark(g);
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) Mark(child.gameObject);
        }

        // Instantiate: a deep copy of the object, its children and components, returned live.
        internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source is null) throw new ArgumentException("Instantiate needs a GameObject or a component: " + original);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = Clone(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            WakeUp();
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var cc = Clone(child.gameObject, map).transform;
                cc.SetParent(copy.transform);
                cc.localPosition = child.localPosition;
                cc.localRotation = child.localRotation;
                cc.localScale = child.localScale;
            }
            return copy;
        }

        // Scripts keep their serialized fields (public or [SerializeField]); engine components keep all of theirs.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool script = !(from.GetType().Assembly == typeof(Engine).Assembly);
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!script || t == typeof(Behaviour) || f.IsPublic && !f.IsNotSerialized || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is System.Collections.IList list && value.GetType().IsGenericType)
            {
                var copy = (System.Collections.IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, including an instance of a serializable class, is shared
            // between the original and the copy here, while Unity's Instantiate gives the copy its
            // own deep copy of serialized class fields.
            return value;
        }
    }
}
