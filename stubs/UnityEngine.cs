// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), which runs only
// inside Unity's own player. It keeps the active scene as a list of objects, runs frames as the player
// loop does for these scripts (Host.Frame) and holds what the host sets or reads as plain state: a tap,
// the network state, the level last asked for, whether Quit was called. It renders and plays nothing.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)original.Copy();
        }

        public static void Destroy(Object obj)
        {
            GameObject.Scene.Remove(obj as GameObject);
        }

        internal virtual Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// The active scene's objects in creation order. Templates (prefabs) are made with inScene false
        /// and are not in it.
        /// </summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();

        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene)
            {
                Scene.Add(this);
            }
        }

        public bool activeSelf { get; private set; } = true;

        public Transform transform => GetComponent<Transform>();

        public GameObject gameObject => this;

        public static GameObject Find(string name)
        {
            return Scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        /// <summary>
        /// Puts a copy, with a copy of each component, into the scene as name(Clone).
        /// </summary>
        internal override Object Copy()
        {
            var copy = new GameObject(name + "(Clone)");
            copy.Components.Clear();
            foreach (var component in Components)
            {
                var clone = (Component)component.Copy();
                clone.gameObject = copy;
                copy.Components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool Started;
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation;

        /// <summary>
        /// Adds Euler angles, which is exact for turns about one axis, the only kind these scripts make.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var angles = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(Wrap(angles.x + xAngle), Wrap(angles.y + yAngle), Wrap(angles.z + zAngle));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Rotate(axis.x * angle, axis.y * angle, axis.z * angle);
        }

        private static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Rect
    {
        public float xMin;
        public float yMin;
        public float xMax;
        public float yMax;

        public Rect(float x, float y, float width, float height)
        {
            xMin = x;
            yMin = y;
            xMax = x + width;
            yMax = y + height;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum ForceMode2D
    {
        Impulse
    }

    /// <summary>
    /// A body of unit mass; Host.Frame moves it by its velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// An impulse on unit mass adds itself to the velocity.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public class Collision2D
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// The level last asked for; the host loads it and clears this.
        /// </summary>
        public static string requestedLevel;

        public static bool quitCalled;

        public static void LoadLevel(string name)
        {
            requestedLevel = name;
        }

        public static void Quit()
        {
            quitCalled = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>
        /// Whether the button went down this frame, and whether over a UI control.
        /// </summary>
        public static bool tapped;

        public static bool tapOverControl;

        public static void Tap(Vector3 position, bool overControl = false)
        {
            mousePosition = position;
            tapped = true;
            tapOverControl = overControl;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && tapped;
        }
    }

    /// <summary>
    /// Screen units are world units.
    /// </summary>
    public class Camera
    {
        public static readonly Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    /// <summary>
    /// There is no device to vibrate.
    /// </summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
        }
    }

    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static int seed
        {
            set { _random = new System.Random(value); }
        }

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    /// <summary>
    /// The host's side of the engine: Unity's player loop, and the state it starts from.
    /// </summary>
    public static class Host
    {
        public const float FixedStep = 0.02f;

        /// <summary>
        /// One frame: Awake and Start once for each new script on an active scene object, then Update
        /// by name; scripts made meanwhile start before the physics step, which moves each body by
        /// velocity x FixedStep x timeScale and then sends OnCollisionEnter2D to both of two bodies
        /// closer than one unit.
        /// </summary>
        public static void Frame()
        {
            StartNewScripts();
            foreach (var script in Scripts(Active()))
            {
                Call(script, "Update");
            }
            StartNewScripts();

            var bodies = Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            float step = FixedStep * Time.timeScale;
            foreach (var body in bodies)
            {
                var position = body.transform.position;
                body.transform.position = new Vector3(position.x + body.velocity.x * step, position.y + body.velocity.y * step, position.z);
            }
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    var a = bodies[i].transform.position;
                    var b = bodies[j].transform.position;
                    if ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 1)
                    {
                        foreach (var script in Scripts(new[] { bodies[i].gameObject, bodies[j].gameObject }))
                        {
                            Call(script, "OnCollisionEnter2D", new Collision2D());
                        }
                    }
                }
            }
            Input.tapped = false;
        }

        /// <summary>
        /// An empty scene and the engine's state as at launch.
        /// </summary>
        public static void Reset()
        {
            GameObject.Scene.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.requestedLevel = null;
            Application.quitCalled = false;
            Input.tapped = false;
        }

        private static void StartNewScripts()
        {
            var fresh = Scripts(Active()).Where(s => !s.Started).ToList();
            fresh.ForEach(s => s.Started = true);
            fresh.ForEach(s => Call(s, "Awake"));
            fresh.ForEach(s => Call(s, "Start"));
        }

        private static IEnumerable<GameObject> Active()
        {
            return GameObject.Scene.Where(o => o.activeSelf);
        }

        private static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects)
        {
            return objects.SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
        }

        private static void Call(MonoBehaviour script, string method, params object[] args)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;

        public Color color;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static readonly EventSystem current = new EventSystem();

        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.tapOverControl;
        }
    }
}
