// The engine's part: builds the game scene as its scene file would hold it. The start and the tests use it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace CysaNo
{
    /// <summary>
    /// Stands in for the scene file: each manager is a new GameObject holding one component, and
    /// that component's empty serialized references are filled by reflection with new objects, so
    /// the game's scripts find what their inspector fields would hold.
    /// </summary>
    public static class GameScene
    {
        //The scene's objects by the name of the field that refers to them
        public static readonly Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();

        /// <summary>
        /// There is no Static flag, so Fill leaves each script's static instance field alone.
        /// </summary>
        private const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// GameObject fields with these names are made inactive, and every other single GameObject
        /// field starts active.
        /// </summary>
        private static readonly string[] hiddenAtStart =
        {
            "gameMenuPanel", "pauseMenuPanel", "reviveMenuPanel", "warningAlert", "speedEffect", "shieldEffect",
            "magnetEffect", "specialVehicleModel"
        };

        private static readonly string[] sounds =
        {
            "Game Music", "BtnClick", "Get Ready To Go", "Hurry", "Mind The Time Guys", "Wow", "Nice", "Amazing",
            "Nitros On", "Make Way For Us", "Impressive", "More Seconds", "Terrific", "Its Over"
        };

        //Loads the game scene and runs its first frame
        public static void Load()
        {
            // This must come first. LoadScene marks every old object destroyed, so each old
            // singleton compares equal to null and the new components' Awake can take its place.
            SceneManager.LoadScene("GameScene");
            parts.Clear();
            // Each Add runs that component's Awake at once, in this order. Start waits for
            // Engine.Frame below, after every object exists.
            Add<GameManager>();
            Add<SoundManager>("clips", sounds.Select(_name => new AudioClip { name = _name }).ToArray());
            Add<MissionManager>();
            Add<TweenManager>();
            Add<ScrollTexture>();
            // The prefabs are inactive and tagged, so FindGameObjectsWithTag skips them and
            // GetPooledObjects finds their clones by tag.
            Add<ObjectPooling>("pools", new[]
            {
                new Pool { prefab = Prefab("MilestoneCross", "MilestoneCross"), amount = 2 },
                new Pool { prefab = Prefab("TrafficCar", "Enemy"), amount = 8 }
            });
            Add<TrafficCarSpawner>();
            Add<CarController>().gameObject.tag = "Player";
            Add<GameUIManager>("milestoneIncreaser", 500);
            Engine.Frame();
        }

        /// <summary>
        /// Each of these throws for a name not in parts, and Text and Slider also fail when the
        /// object lacks that component.
        /// </summary>
        public static bool Shows(string _part) => parts[_part].activeSelf;
        public static string Text(string _part) => parts[_part].GetComponent<Text>().text;
        public static float Slider(string _part) => parts[_part].GetComponent<Slider>().value;

        //Values are set before the object is active, so before its Awake
        private static T Add<T>(string _field = null, object _value = null) where T : MonoBehaviour
        {
            GameObject _object = new GameObject(typeof(T).Name);
            // The object stays inactive while it is set up, so AddComponent does not run Awake
            // yet.
            _object.SetActive(false);
            T _component = _object.AddComponent<T>();
            if (_field != null)
            {
                // Private fields are found too. An unknown field name makes GetField return null
                // and SetValue throw.
                typeof(T).GetField(_field, fields).SetValue(_component, _value);
            }

            Fill(_component);
            _object.SetActive(true);
            return _component;
        }

        //Each empty serialized reference gets an object named after its field
        private static void Fill(object _target)
        {
            foreach (FieldInfo _field in _target.GetType().GetFields(fields))
            {
                System.Type _type = _field.FieldType;
                // Fields already set, by an initializer or by Add, are skipped, and so are private
                // fields without SerializeField.
                if (_field.GetValue(_target) != null || !(_field.IsPublic || _field.IsDefined(typeof(SerializeField))))
                {
                    continue;
                }

                if (_type == typeof(GameObject))
                {
                    _field.SetValue(_target, Part(_field.Name, !hiddenAtStart.Contains(_field.Name)));
                }
                else if (_type == typeof(GameObject[]))
                {
                    // An array gets three inactive parts named after the field with 1 to 3 added,
                    // so a field bolts gives bolts1, bolts2 and bolts3.
                    _field.SetValue(_target, Enumerable.Range(1, 3).Select(i => Part(_field.Name + i, false)).ToArray());
                }
                else if (_type.IsSubclassOf(typeof(Component)))
                {
                    // The new object is active, so a MonoBehaviour added here wakes at once.
                    _field.SetValue(_target, Part(_field.Name, true).AddComponent(_type));
                }
                else if (_type.Namespace == nameof(CysaNo))
                {
                    // Plain classes of the game get an instance, even with a non-public
                    // constructor, and it is filled in turn before it is stored.
                    object _value = System.Activator.CreateInstance(_type, true);
                    Fill(_value);
                    _field.SetValue(_target, _value);
                }
            }
        }

        private static GameObject Part(string _name, bool _active)
        {
            GameObject _part = new GameObject(_name);
            _part.SetActive(_active);
            // A later part with the same name replaces the earlier one in parts.
            parts[_name] = _part;
            return _part;
        }

        private static GameObject Prefab(string _name, string _tag)
        {
            GameObject _prefab = new GameObject(_name) { tag = _tag };
            _prefab.SetActive(false);
            return _prefab;
        }
    }
}
