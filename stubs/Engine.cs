// Stand-in for the Unity engine's scene objects and player loop (UnityEngine): objects, components, the
// messages Unity sends to scripts, coroutines and scene loads. Not the engine, only what src/ calls, plainly.
// Engine is the host's side: the example and the tests build scenes and run frames with it.
// A child's position follows its parent's position; parent rotation and scale do not carry to children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Models the objects and frame loop that the scripts run on. Unlike Unity, it never sends
    /// Awake, OnDisable or LateUpdate, and physics steps once per rendered frame instead of on a
    /// fixed timestep.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject works here: passing a Component throws InvalidCastException, while
            // Unity clones that component's object and returns the copied component. The clone
            // also gets no OnEnable, whereas Unity calls Awake and OnEnable during Instantiate.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Engine.objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && inScene) Enabled(this);
        }

        static void Enabled(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) if (b.enabled) Engine.Send(b, "OnEnable");
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) Enabled(child.gameObject);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>Unity's GameObject.Find: an active object of the running scene by name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone is shallow, so fields pointing at objects inside the copied
                // hierarchy still point at the originals; Unity remaps such references to the
                // copies.
                Component clone = c.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal bool live => enabled && gameObject.inScene && gameObject.activeInHierarchy;

        /// <summary>Runs the method up to its first yield now; the rest runs when each yielded wait is over.</summary>
        public void StartCoroutine(string methodName) => Engine.Run((IEnumerator)Engine.Send(this, methodName));
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform value)
        {
            parent?.children.Remove(this);
            parent = value;
            value?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 localEulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        /// <summary>Turns the forward axis toward the point, kept upright (no roll).</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            // worldUp is ignored and roll is always zero, whereas Unity uses worldUp as the up
            // hint.
            Vector3 d = worldPosition - position;
            double deg = 180 / Math.PI;
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0);
        }
    }

    /// <summary>The host's side of the engine: the running scene, its frames, coroutines and loads.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(IEnumerator routine, Func<bool> over)> routines = new List<(IEnumerator, Func<bool>)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Drops the running scene's objects and builds the scene with this build index.</summary>
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            SceneManager.Begin(index);
            SceneManager.build?.Invoke(index);
        }

        /// <summary>Keeps an object (and its children) out of the running scene, as Unity keeps a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
            return go;
        }

        /// <summary>One frame: Start, physics, Update, coroutines, animators, then a scene load if one was asked.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            // Real time advances by the fixed frame step, not by the wall clock as in Unity.
            Time.realtimeSinceStartup += Time.deltaTime;
            MonoBehaviour[] scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in scripts.Where(b => b.live && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Physics.Step();
            foreach (MonoBehaviour b in scripts) if (b.started && b.live) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r) || !r.over()) continue;
                routines.Remove(r);
                Run(r.routine);
            }
            foreach (Animator a in Live<Animator>()) if (a.enabled) a.time += Time.deltaTime;
            Input.EndFrame();
            SceneManager.EndFrame();
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine == null || !routine.MoveNext()) return;
            float from = Time.time;
            Func<bool> over = routine.Current switch
            {
                WaitForSeconds w => () => Time.time >= from + w.seconds - 1e-4f,
                AsyncOperation a => () => a.isDone,
                _ => () => Time.time > from,
            };
            routines.Add((routine, over));
        }

        internal static IEnumerable<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();

        internal static object Send(object target, string method, params object[] args)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
