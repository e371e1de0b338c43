// A stand-in for the Unity engine: time, input, saved preferences, the application, and the
// animation, particle and art components, which keep their state and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = Engine.frameTime;
        public static float fixedDeltaTime => Engine.frameTime;
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Space }

    // What the host last set: the pointer, the left button held, and a key pressed for one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool leftButton;
        public static KeyCode keyDown;

        public static bool GetMouseButton(int button) => button == 0 && leftButton;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
    }

    // Kept in memory for the run; a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        // Read by the host, which ends its run.
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        public bool isPlaying { get; private set; }

        public AnimationState this[string name] => clips.TryGetValue(name, out AnimationState state) ? state : null;
        public void AddClip(string newName) => clips[newName] = new AnimationState();
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) => this.state = state;
        public bool IsName(string name) => name == state;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        string state;

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float duration = 5f;
        public bool isPlaying { get; private set; }

        // A copy that sets the system itself, as in Unity.
        public MainModule main => new MainModule(this);
        public void Play() => isPlaying = true;

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) => this.system = system;

            public Color startColor
            {
                get => system.startColor;
                set => system.startColor = value;
            }
            public float duration => system.duration;
        }
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class TrailRenderer : Component
    {
        public Material material;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene replaces the current one at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
