// Plain stand-in for the game engine's runtime (UnityEngine): the frame loop, time, input, saved
// preferences, application and scene loading, physics bodies and contacts, and the components that
// only hold what the scripts set and read. No rendering, sound output, collision detection or gravity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // What the engine itself does, driven by the host: frames, and the contacts its physics would report.
    public static class Engine
    {
        static readonly List<(GameObject target, Collider body)> triggers = new List<(GameObject, Collider)>();

        // One frame of dt seconds: Start where due, then FixedUpdate, trigger stays and the physics
        // step (not while time is stopped), then Update.
        public static void RunFrame(float dt)
        {
            Time.frameTime = dt;
            Input.NextFrame();
            var behaviours = Object.FindObjectsOfType<Behaviour>();
            foreach (var b in behaviours)
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame whatever dt is, unlike Unity, which runs
                // it as many times as whole fixed steps fit in the elapsed time.
                foreach (var b in behaviours) if (Live(b) && b.started) b.Send("FixedUpdate");
                foreach (var (target, body) in triggers.ToList())
                    if (target && target.activeInHierarchy) target.SendMessage("OnTriggerStay", body);
                foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) rb.transform.position += rb.velocity * Time.deltaTime;
            }
            foreach (var b in behaviours) if (Live(b) && b.started) b.Send("Update");
        }

        static bool Live(Behaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void WakeAll()
        {
            foreach (var b in Object.FindObjectsOfType<Behaviour>())
                if (!b.awoken && b.gameObject.activeInHierarchy) b.Activate(true);
        }

        // Back to a blank engine: no objects, saved values, input, contacts, and normal time and volume.
        public static void Reset()
        {
            foreach (var go in GameObject.all.Where(g => g.transform.parent == null).ToList()) Object.Destroy(go);
            triggers.Clear();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
        }

        // A collision of target with a body tagged tag at the relative speed, touching target's front.
        public static void Hit(GameObject target, string tag, float speed)
        {
            var body = Body(tag);
            var front = target.transform.rotation * Vector3.forward;
            target.SendMessage("OnCollisionEnter", new Collision
            {
                gameObject = body.gameObject,
                relativeVelocity = front * -speed,
                contacts = new[] { new ContactPoint { point = target.transform.position + front } }
            });
            Object.Destroy(body.gameObject);
        }

        public static void Enter(GameObject target, string tag)
        {
            var body = Body(tag);
            triggers.Add((target, body));
            target.SendMessage("OnTriggerEnter", body);
        }

        public static bool Exit(GameObject target, string tag)
        {
            int i = triggers.FindIndex(t => t.target == target && t.body.CompareTag(tag));
            if (i < 0) return false;
            var body = triggers[i].body;
            triggers.RemoveAt(i);
            target.SendMessage("OnTriggerExit", body);
            Object.Destroy(body.gameObject);
            return true;
        }

        static Collider Body(string tag)
        {
            var go = new GameObject(tag) { tag = tag };
            go.SetActive(false);
            return go.AddComponent<BoxCollider>();
        }
    }

    public static class Time
    {
        internal static float frameTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => frameTime * timeScale;
        public static float unscaledDeltaTime => frameTime;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string buttonName) => held.Contains(buttonName) || down.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        /// <summary>
        /// The value comes back exactly as set, unlike Unity's GetAxis, which smooths keyboard axes
        /// toward their target over several frames.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;

        // Set by the host: a press is down for the next frame only; a hold is down until released.
        public static void Press(string buttonName) => pressed.Add(buttonName);

        public static void Hold(string buttonName, bool on)
        {
            if (!on) held.Remove(buttonName);
            else if (held.Add(buttonName)) pressed.Add(buttonName);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
            axes.Clear();
        }
    }

    // Kept in memory for the run. A value read as the other type gives the default, as in the engine.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
        public static IEnumerable<KeyValuePair<string, object>> All => prefs;
    }

    public static class Application
    {
        public static event Action quitting;
        public static int loadedLevel => SceneManager.loadedIndex;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        /// <summary>
        /// This only raises quitting and closes nothing, unlike Unity, where the player then exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public enum ForceMode { Force, Impulse }

    // The physics step moves a body by its velocity; forces change the velocity at once.
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        float Scale(ForceMode mode) => (mode == ForceMode.Force ? Time.fixedDeltaTime : 1f) / mass;

        public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * Scale(ForceMode.Force);
        /// <summary>
        /// Torque is divided by mass, and the physics step never turns the body, unlike Unity,
        /// which uses the inertia tensor and rotates the body by angularVelocity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque) => angularVelocity += transform.rotation * torque * Scale(ForceMode.Force);

        /// <summary>
        /// explosionRadius is ignored and the force is the same at any distance, unlike Unity,
        /// where it falls off with distance and is zero beyond the radius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode = ForceMode.Force) =>
            velocity += (transform.position - explosionPosition + Vector3.up * upwardsModifier).normalized * explosionForce * Scale(mode);
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1f, volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
    }

    public class Animator : Behaviour
    {
        public string playing { get; private set; }
        public void Play(string stateName) => playing = stateName;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
