// Plain stand-in for the Unity engine: only what the project's scripts call. It simulates no
// physics, rendering or frame loop; the start and the tests make those calls with SendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Here Destroy only detaches the object from its parent, so it stays usable and gets no
        /// OnDestroy call; Unity destroys it at the end of the frame and calls OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.transform.SetParent(null);
        }

        /// <summary>
        /// Unlike Unity, the copy keeps the source's exact name without a (Clone) suffix, and its
        /// components get no Awake call.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name) { layer = source.layer };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            // The first component is the transform, copied above.
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children)
            {
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        /// <summary>
        /// Only the flag is set here; Unity also calls OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Components under inactive children are included here, while Unity's default skips
        /// inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Calls the named method, private ones included, on each component of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // When no component has the method, nothing happens here; Unity's default logs an
            // error for a message with no receiver.
            foreach (Component component in components.ToList())
            {
                Call(component, methodName, value);
            }
        }

        private static void Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Its position adds the parents' positions and leaves out their angles and scale.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount => children.Count;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set
            {
                Vector3 origin = parent == null ? new Vector3() : parent.position;
                localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
            }
        }

        /// <summary>
        /// This keeps localPosition, so the world position moves with the new parent; Unity's
        /// one-argument SetParent keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Physics
    {
        private static readonly HashSet<(int, int)> _ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            _ignored.Add((layer1, layer2));
            _ignored.Add((layer2, layer1));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => _ignored.Contains((layer1, layer2));
    }

    public static class QualitySettings
    {
        public static float shadowDistance;
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int min, int max) => _random.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.* beside the program, or gives null. A GameObject comes from a
        /// placeholder prefab: one object a line below the file's root, two spaces of indent a
        /// level, the name, then words that are a uniform scale or a UnityEngine component.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
            {
                return null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                return new TextAsset { text = File.ReadAllText(file) } as T;
            }
            List<Transform> branch = new List<Transform> { new GameObject(Path.GetFileName(path)).transform };
            foreach (string line in File.ReadAllLines(file))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2 + 1;
                string[] words = line.Trim().Split(' ');
                GameObject obj = new GameObject(words[0]);
                obj.transform.SetParent(branch[depth - 1]);
                branch.RemoveRange(depth, branch.Count - depth);
                branch.Add(obj.transform);
                foreach (string word in words.Skip(1))
                {
                    if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float scale))
                    {
                        obj.transform.localScale = new Vector3(scale, scale, scale);
                    }
                    else
                    {
                        obj.AddComponent(Type.GetType("UnityEngine." + word));
                    }
                }
            }
            return branch[0].gameObject as T;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Does nothing here; Unity loads the named scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
        }
    }
}
