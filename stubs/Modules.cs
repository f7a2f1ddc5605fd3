// Engine stand-in (not Unity): time, input, random numbers, the components that src/ reads (animator,
// body, collider, renderer, audio, terrain, navigation, UI) and immediate GUI, written from src/'s calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>Buttons and axes that the host presses, releases and sets.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// Any button name works here: a name the host never pressed gives false. Unity throws for
        /// a button that is not set up in its input settings, and GetButtonUp and GetAxis do the
        /// same.
        /// </summary>
        public static bool GetButtonDown(string button) => down.Contains(button);
        public static bool GetButtonUp(string button) => up.Contains(button);
        /// <summary>
        /// Returns the value the host last set, on the same frame and with no smoothing. In Unity,
        /// keyboard axes ramp toward their target by Sensitivity and Gravity, so moves traced in
        /// whole frames are exact only in this stub.
        /// </summary>
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out float v) ? v : 0f;

        public static void Press(string button)
        {
            if (held.Add(button)) down.Add(button);
        }
        public static void Release(string button)
        {
            if (held.Remove(button)) up.Add(button);
        }
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
        internal static void Reset()
        {
            held.Clear();
            axes.Clear();
            EndFrame();
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>
        /// NextDouble stays below 1, so max is never returned here. Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public enum ForceMode { Force, Impulse }

    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public IEnumerable<KeyValuePair<string, bool>> Bools => bools.OrderBy(b => b.Key);

        internal override void Cloned() => bools = new Dictionary<string, bool>(bools);
    }

    /// <summary>A body with a velocity and no gravity or contacts: each frame it moves by velocity times dt.</summary>
    public class Rigidbody : Component, Moving
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += force * (mode == ForceMode.Force ? 0.02f : 1f) / mass;

        void Moving.Move(float dt) => transform.position += velocity * dt;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override void Cloned() => material = new Material { color = material.color };
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets a flag and plays nothing. isPlaying stays true until Stop, whereas in Unity it
        /// turns false when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class Terrain : Behaviour
    {
        /// <summary>Height above the terrain's own y at x, z, as the host part gives it.</summary>
        public Func<float, float, float> height = (x, z) => 0f;

        public static Terrain activeTerrain =>
            Engine.Live().SelectMany(g => g.components.OfType<Terrain>()).LastOrDefault(t => t.enabled);

        public float SampleHeight(Vector3 worldPosition) => height(worldPosition.x, worldPosition.z);
    }

    public static class Application
    {
        /// <summary>Records and prints the address; opens nothing.</summary>
        public static void OpenURL(string url)
        {
            Engine.openedURLs.Add(url);
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>Records the lines drawn during OnGUI; a button is true after the host clicks its text.</summary>
    public static class GUILayout
    {
        public static void Label(string text) => Engine.guiLines.Add(text);

        public static bool Button(string text)
        {
            Engine.guiLines.Add("[" + text + "]");
            if (Engine.guiClick != text) return false;
            Engine.guiClick = null;
            return true;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight toward its destination at speed each frame, facing its way, until stopped.</summary>
    public class NavMeshAgent : Behaviour, Moving
    {
        Vector3 target;
        bool hasTarget;
        public float speed = 3.5f;
        public bool isStopped;

        public Vector3 destination
        {
            get => hasTarget ? target : transform.position;
            set { target = value; hasTarget = true; }
        }

        public void Stop() => isStopped = true;

        void Moving.Move(float dt)
        {
            if (isStopped || !enabled || !hasTarget) return;
            Vector3 to = destination - transform.position;
            float step = speed * dt;
            var flat = new Vector3(to.x, 0, to.z);
            if (flat.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(flat, Vector3.up);
            transform.position = to.magnitude <= step ? destination : transform.position + to / to.magnitude * step;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Slider : MonoBehaviour
    {
        float v;
        public float value { get => v; set => v = Mathf.Clamp01(value); }
    }
}
