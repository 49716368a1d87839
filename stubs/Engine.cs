// Stand-in for the Unity engine, which cannot run here: only the members that src/ calls. There is
// no sound device and no particle renderer: AudioSource and ParticleSystem print what they would
// play. The host's own part (scene list, frames, inspector) is in Host.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only the bool conversion treats a destroyed object as gone here; == null stays false for it,
    /// unlike Unity, whose Object also overloads ==.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for a destroyed object.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Loaded.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Copies the object and its children; fields that pointed inside the original point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
            copy.transform.parent = parent;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            // The copy keeps the original's name, where Unity's Instantiate adds "(Clone)".
            var copy = new GameObject(original.name);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                // MemberwiseClone leaves arrays, lists and other non-Object fields shared with the
                // original, where Unity's Instantiate copies serialized ones.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
                copies[c] = clone;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        /// <summary>
        /// Removes the object t seconds of game time later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Host.removals.Add((obj, Host.now + t));

        internal virtual void Remove() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Loaded.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The component keeps the object's name as it is now, while Unity's Component.name
            // always reads its GameObject's current name.
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        internal override void Remove()
        {
            destroyed = true;
            Host.Loaded.Remove(this);
            transform.parent = null;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            // Reparenting keeps localPosition, so the world position moves, unlike Unity's parent
            // setter, which keeps the world position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Parent scale is ignored here, unlike Unity, where it scales a child's offset.
            get => (parent == null ? Vector3.zero : parent.position) + localPosition;
            set => localPosition = value - (parent == null ? Vector3.zero : parent.position);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step, unlike Unity, where deltaTime is each frame's measured time.
        /// </summary>
        public static readonly float deltaTime = 1 / 60f;
    }

    public static class Resources
    {
        /// <summary>
        /// An asset named after the file when Resources/path.wav lies beside the program, else null.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new T { name = Path.GetFileName(path) } : null;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1;

        public void Play() => Debug.Log($"sound: {clip.name} plays{(loop ? " in a loop" : "")}");
        public void Stop() => Debug.Log($"sound: {clip.name} stops");
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log($"sound: {clip.name} once at {position}");
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log($"particles: {name} play");
        public void Stop() => Debug.Log($"particles: {name} stop");
    }

    public static class Application
    {
        public static void Quit()
        {
            Debug.Log("quit");
            Host.HasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ButtonClickedEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        // The user's click.
        public void Invoke() => listeners?.Invoke();
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }

    public class Image : MonoBehaviour { }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.Load(sceneBuildIndex);
    }
}

// Only named by using lines in src/; a type is needed for the namespace to exist.
namespace UnityEngine.Assertions
{
    public static class Assert { }
}

namespace TMPro
{
    public class TextMeshProUGUI { }
}
