// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's scripts,
// the start and the tests call, each in its plainest form, and the engine's frame loop (Engine).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null
        public static bool operator ==(Object _a, Object _b) => Gone(_a) ? Gone(_b) : !Gone(_b) && ReferenceEquals(_a, _b);
        public static bool operator !=(Object _a, Object _b) => !(_a == _b);
        private static bool Gone(Object _object) => _object is null || _object.destroyed;

        /// <summary>
        /// Only the name, with (Clone) added, and the tag are copied. Unity also copies the
        /// components and the active state, but this clone has no components and starts active.
        /// </summary>
        public static GameObject Instantiate(GameObject _original)
        {
            return new GameObject(_original.name + "(Clone)") { tag = _original.tag };
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// This is the same as activeSelf because there are no parents here. In Unity an inactive
        /// parent also makes it false.
        /// </summary>
        public bool activeInHierarchy => activeSelf;

        public GameObject(string _name)
        {
            name = _name;
            all.Add(this);
        }

        // Awake is called when the object is first active
        public void SetActive(bool _value)
        {
            activeSelf = _value;
            if (_value)
            {
                components.OfType<MonoBehaviour>().ToList().ForEach(_behaviour => _behaviour.Wake());
            }
        }

        public Component AddComponent(System.Type _type)
        {
            Component _component = (Component)System.Activator.CreateInstance(_type);
            _component.gameObject = this;
            components.Add(_component);
            if (activeSelf)
            {
                (_component as MonoBehaviour)?.Wake();
            }

            return _component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject FindGameObjectWithTag(string _tag) => FindGameObjectsWithTag(_tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string _tag) => all.Where(_o => _o.activeSelf && _o.tag == _tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeAt;
        }

        private static readonly List<Routine> routines = new List<Routine>();
        private bool awake, started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
        }

        internal void Call(string _method)
        {
            GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }

        public void StartCoroutine(IEnumerator _body)
        {
            Step(new Routine { owner = this, body = _body });
        }

        // Runs a coroutine to its next yield: WaitForSeconds in scaled time, anything else the next frame
        private static void Step(Routine _routine)
        {
            routines.Remove(_routine);
            if (_routine.body.MoveNext())
            {
                _routine.wakeAt = Time.time + (_routine.body.Current is WaitForSeconds _wait ? _wait.seconds : 0f);
                routines.Add(_routine);
            }
        }

        internal static void Frame()
        {
            List<MonoBehaviour> _behaviours = GameObject.all.Where(_o => _o.activeSelf).SelectMany(_o => _o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour _behaviour in _behaviours.Where(_b => !_b.started))
            {
                _behaviour.started = true;
                _behaviour.Call("Start");
            }

            foreach (MonoBehaviour _behaviour in _behaviours.Where(_b => _b != null && _b.gameObject.activeSelf))
            {
                _behaviour.Call("Update");
            }

            // Here only a destroyed owner stops its coroutines. Unity also stops them when the
            // owner's object is deactivated.
            routines.RemoveAll(_routine => _routine.owner == null);
            routines.Where(_routine => Time.time >= _routine.wakeAt).ToList().ForEach(Step);
        }
    }

    // The engine's part: 60 fixed frames a second of game time
    public static class Engine
    {
        public static void Run(float _seconds)
        {
            for (int _frame = Mathf.RoundToInt(_seconds * 60f); _frame > 0; _frame--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            MonoBehaviour.Frame();
            LeanTween.Update();
        }
    }

    public class Transform
    {
        /// <summary>
        /// These are two separate, unlinked fields here, whereas in Unity setting one moves the
        /// other.
        /// </summary>
        public Vector3 position, localPosition;
        public Quaternion rotation;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float _x, float _y, float _z = 0f)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) =>
            new Vector3(_a.x + (_b.x - _a.x) * _t, _a.y + (_b.y - _a.y) * _t, _a.z + (_b.z - _a.z) * _t);
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public static class Mathf
    {
        public static int RoundToInt(float _value) => (int)System.Math.Round(_value);
        public static float Abs(float _value) => System.Math.Abs(_value);
        public static float Min(float _a, float _b) => System.Math.Min(_a, _b);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int _min, int _max) => random.Next(_min, _max);
    }

    public static class Debug
    {
        public static void Log(object _message) => System.Console.WriteLine(_message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only, so nothing is saved to disk as Unity does.
        /// </summary>
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string _key, int _default = 0) => ints.TryGetValue(_key, out int _value) ? _value : _default;
        public static void SetInt(string _key, int _value) => ints[_key] = _value;
        public static void DeleteAll() => ints.Clear();
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float _seconds)
        {
            seconds = _seconds;
        }
    }

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string _header)
        {
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class AudioClip : Object
    {
    }

    // There is no speaker: the listener keeps the name of the last clip that it heard
    public static class AudioListener
    {
        public static float volume = 1f;
        public static string lastHeard;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => AudioListener.lastHeard = clip?.name;

        public void PlayOneShot(AudioClip _clip) => AudioListener.lastHeard = _clip?.name;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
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
        private static string activeScene = "GameScene";

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        // Destroys the objects of the scene that runs; the start builds the game scene's objects
        public static void LoadScene(string _name)
        {
            foreach (GameObject _object in GameObject.all)
            {
                _object.destroyed = true;
                _object.components.ForEach(_component => _component.destroyed = true);
            }

            GameObject.all.Clear();
            // The name changes at once here, whereas Unity finishes a load, and reports the new
            // scene, only in a later frame.
            activeScene = _name;
        }
    }
}
