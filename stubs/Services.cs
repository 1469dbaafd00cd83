// Stand-in for the Unity engine's services and components (UnityEngine): time, input, screen, application,
// log, JSON, yield values, and plain state for rendering, sound and animation (nothing is drawn or played).
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Starts at a fixed 1/60 and is writable here; Unity's deltaTime is read-only and measures
        /// each frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
        public static float time;
        public static float realtimeSinceStartup;
    }

    public enum KeyCode { UpArrow, RightArrow, Escape }

    public enum TouchPhase { Ended }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>Touches in this frame; the host sets 1 for a touch that ends in the next frame.</summary>
        public static int touchCount;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Ignores the index and always gives an ended touch; Unity gives the touch at that index
        /// and throws for an index past touchCount.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Ended };
        /// <summary>
        /// Always false, unlike Unity, which reports the frame a mouse button is released.
        /// </summary>
        public static bool GetMouseButtonUp(int button) => false;

        /// <summary>The host holds (true) or releases (false) a key; the next frame sees it go down or up.</summary>
        public static void SetKey(KeyCode key, bool hold)
        {
            if (hold ? held.Add(key) : held.Remove(key)) (hold ? down : up).Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            touchCount = 0;
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Application
    {
        public static string persistentDataPath = ".";
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Public fields to and from JSON, as Unity's JsonUtility does.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool allowSceneActivation = true;
        public bool isDone;
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
        public static float ambientIntensity = 1;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class ReflectionProbe : Behaviour
    {
        public int RenderProbe() => 0;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Clear() { }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>Each state lasts one second; its time runs with the frames while the animator is enabled.</summary>
    public class Animator : Behaviour
    {
        internal float time;
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>
        /// Ignores the state name and the layer and only resets the state time, so every state
        /// looks alike. Unity switches to the named state.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) => time = Math.Max(normalizedTime, 0);

        /// <summary>
        /// Switches at once with no blend, unlike Unity, which fades over the given share of the
        /// state.
        /// </summary>
        public void CrossFade(string stateName, float normalizedTransitionDuration) => Play(stateName);
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = time };
    }
}
