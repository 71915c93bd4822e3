// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the members
// that the scripts, the example and the tests call, and a small player loop that the host runs a frame at a time.
// No physics, no rendering, no real audio: a sound played is reported through Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the original's object and components (fields copied, gameObject rebound) into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Object result = copy;
            foreach (Component part in source.components)
            {
                if (part is Transform) continue;
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (part == original) result = clone;
            }
            return (T)result;
        }

        /// <summary>
        /// Takes the object out of the scene at once and ignores anything that is not a GameObject;
        /// Unity destroys a passed component on its own and defers the removal to the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            PlayerLoop.objects.Remove(obj as GameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // Calls a method by name, private ones too, as the engine does.
        internal object Call(string method, object value = null)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return null;
            return found.Invoke(this, found.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Resume(new PlayerLoop.Timer { owner = this, routine = routine });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.timers.Add(new PlayerLoop.Timer { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is called here, unlike Unity, which calls Awake as the
            // component is added; Start waits for the next frame of the player loop.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            // A component lacking the method is skipped silently; Unity's SendMessage logs an
            // error when no component receives the message.
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return PlayerLoop.objects.Find(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 forward
        {
            get
            {
                float pitch = rotation.eulerAngles.x * (float)Math.PI / 180, yaw = rotation.eulerAngles.y * (float)Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), 0f - (float)Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }

        public void Translate(float x, float y, float z)
        {
            position = position + new Vector3(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            // Adds Euler angles directly; Unity composes rotations, which gives the same result
            // only when every turn is about the same single axis.
            rotation.eulerAngles = rotation.eulerAngles + eulers;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = (float)Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    // Kept as the Euler angles it stands for; the default value is no rotation.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public Transform transform;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("sound " + clip.name);
        }
    }

    public enum KeyCode { None, Escape }

    // The host sets what is released in the coming frame; the player loop clears it after the frame.
    public static class Input
    {
        public static int mouseButtonUp = -1;
        public static KeyCode keyUp;

        public static bool GetMouseButtonUp(int button) { return button == mouseButtonUp; }
        public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime stays 0.02 and is not scaled by timeScale, and smoothDeltaTime never varies;
        /// in Unity both follow the frame, and deltaTime shrinks with timeScale.
        /// </summary>
        public static float time, deltaTime = 0.02f, smoothDeltaTime = 0.02f, timeScale = 1;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    // Kept in a file in the working folder, so that what is saved lasts to the next run.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values = new Dictionary<string, int>();

        static PlayerPrefs()
        {
            if (!File.Exists(FileName)) return;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] pair = line.Split('=');
                values[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(FileName, lines);
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(FileName);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class GUI
    {
        public static int depth;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The frames that the host runs: Start once, the contacts the host delivers, FixedUpdate, Update, then the
    // coroutines and repeating calls that are due, on enabled behaviours of active objects in the scene.
    public static class PlayerLoop
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float at, rate;
        }

        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Timer> timers = new List<Timer>();

        public static void Frame(Action contacts = null)
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                if (behaviour.Call("Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
            contacts?.Invoke();
            foreach (MonoBehaviour behaviour in Live()) behaviour.Call("FixedUpdate");
            foreach (MonoBehaviour behaviour in Live()) behaviour.Call("Update");
            foreach (Timer timer in timers.ToArray())
            {
                if (!objects.Contains(timer.owner.gameObject)) timers.Remove(timer);
                else if (Time.time < timer.at) continue;
                else if (timer.routine != null) Resume(timer);
                else
                {
                    timer.owner.Call(timer.method);
                    timer.at += timer.rate;
                }
            }
            Input.mouseButtonUp = -1;
            Input.keyUp = KeyCode.None;
            OVRInput.pressed = null;
        }

        internal static void Resume(Timer timer)
        {
            timers.Remove(timer);
            if (!timer.routine.MoveNext()) return;
            timer.at = Time.time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            timers.Add(timer);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component component in o.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled && o.activeSelf && objects.Contains(o)) yield return behaviour;
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Set by the host: builds the scene of that index.
        public static Action<int> build;

        // Clears the scene and has the host build it again; statics are kept.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Clears and rebuilds within the call; Unity finishes a LoadScene in the next frame.
            PlayerLoop.objects.Clear();
            build(sceneBuildIndex);
        }
    }
}
