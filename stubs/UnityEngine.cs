// Stand-in for the Unity engine (namespace UnityEngine): only the members that the pages and the example host call.
// It runs the lifecycle as Unity does, coroutines to their end at once (there are no frames), and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        internal Object Copy() { return (Object)MemberwiseClone(); }

        // Only GameObjects are cloned here: a new object with copies of the original's components.
        public static Object Instantiate(Object original) {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.activeSelf = source.activeSelf;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components) {
                Component copy = (Component)c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            return clone;
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        // A new object waits inactive, as a scene's objects wait for the scene to load.
        public bool activeSelf { get; internal set; }
        public bool activeInHierarchy {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, where a new GameObject starts active, this one stays inactive until
        /// SetActive(true).
        /// </summary>
        public GameObject(string name) {
            this.name = name;
            transform.gameObject = this;
        }

        public void SetActive(bool value) {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Switch(value);
        }

        void Switch(bool on) {
            Transform[] children = transform.Cast<Transform>().ToArray();
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
                b.Send(on ? "OnEnable" : "OnDisable");
                if (on && !b.started) {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (Transform child in children)
                if (child.gameObject.activeSelf) child.gameObject.Switch(on);
        }

        public T GetComponent<T>() where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            // Awake runs at once, even on an inactive object, whereas Unity holds it until the
            // object first becomes active in the hierarchy.
            if (b != null) b.Send("Awake");
            return c;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        // Unity calls a behaviour's Awake, OnEnable, Start and OnDisable whether they are private or not.
        internal void Send(string message) {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public void StartCoroutine(IEnumerator routine) {
            while (routine.MoveNext()) { }
        }
    }

    public class Transform : Component, IEnumerable {
        readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent {
            get { return m_Parent; }
            set {
                if (m_Parent != null) m_Parent.children.Remove(this);
                m_Parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    }

    public struct Vector3 {
        public float x, y, z;
        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public class Texture : Object { }

    public class TextAsset : Object {
        public string text;
    }

    public class WaitForSeconds {
        public WaitForSeconds(float seconds) { }
    }

    // Loads from the Resources folder in the output folder: text as .txt, a texture when its .png is there.
    public static class Resources {
        public static T Load<T>(string path) where T : Object {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(TextAsset))
                return File.Exists(file + ".txt") ? new TextAsset { name = path, text = File.ReadAllText(file + ".txt") } as T : null;
            // The texture's name is the whole path, such as "Wallpaper/PICITD03", whereas Unity
            // names a loaded asset by its file name alone.
            return File.Exists(file + ".png") ? new Texture { name = path } as T : null;
        }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Keeps its keys in PlayerPrefs.txt in the working folder, key=value lines: read at first use, written by Save.
    public static class PlayerPrefs {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> s_Values;

        static Dictionary<string, string> Values {
            get {
                if (s_Values == null) {
                    s_Values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                        foreach (string line in File.ReadAllLines(FileName)) {
                            int at = line.IndexOf('=');
                            if (at > 0) s_Values[line.Substring(0, at)] = line.Substring(at + 1);
                        }
                }
                return s_Values;
            }
        }

        public static int GetInt(string key) {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : 0;
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
    }
}
