// A plain stand-in for the Unity engine: only what src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3 normalized => x == 0 && y == 0 && z == 0 ? this : this * (1 / MathF.Sqrt(x * x + y * y + z * z));
        public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
    }

    public static class Time { public static float deltaTime, time; }

    public static class Input
    {
        public static Dictionary<string, float> axes = new(); // set by the host
        /// <summary>
        /// An axis the host never set reads 0 here, whereas Unity's Input.GetAxis throws for an
        /// axis name it does not know.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform
    {
        public Vector3 position, localScale = new(1, 1, 1);
        public void Translate(Vector3 v) => position = new(position.x + v.x, position.y + v.y, position.z + v.z);
    }

    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new();
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public int GetInteger(string name) => (int)parameters.GetValueOrDefault(name, 0);
    }

    public class AudioSource : Component { public bool isPlaying; public void Play() => isPlaying = true; }

    public class Collider2D : Component { public float radius = 0.5f; internal HashSet<Collider2D> touching = new(); }

    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        bool _started;
        IEnumerator _routine; // one at a time
        float _due;

        /// <summary>
        /// Starting a second coroutine drops the first here, while Unity runs both side by side.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            _routine = routine.MoveNext() ? routine : null;
            _due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        // The scripts' messages are private, so they are found by name.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);

        internal void Frame()
        {
            if (enabled)
            {
                if (!_started)
                {
                    _started = true;
                    Send("Start");
                }
                Send("Update");
            }
            if (_routine != null && _due <= Time.time)
            {
                StartCoroutine(_routine);
            }
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new();
        public List<Component> components = new();

        public GameObject(string name) { this.name = name; SceneManager.objects.Add(this); }

        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Stand-in only: the scene's objects; the scene asked for, null until then.
        public static List<GameObject> objects = new();
        public static string loadedScene;

        /// <summary>
        /// Only records the name here: the current objects stay and keep playing, unlike Unity,
        /// which replaces the scene with the loaded one.
        /// </summary>
        public static void LoadScene(string sceneName) => loadedScene = sceneName;
        public static void NewScene() { objects.Clear(); loadedScene = null; }

        // Stand-in only: one frame, scripts first, then the contacts that begin in it.
        public static void PlayFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var components = objects.SelectMany(o => o.components).ToList();
            components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Frame());
            var colliders = components.OfType<Collider2D>().ToList(); // circles, in x and y
            foreach (var a in colliders)
            {
                foreach (var b in colliders.Where(b => b != a))
                {
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Any two overlapping colliders send OnTriggerEnter2D here, while Unity needs
                    // a trigger collider and a Rigidbody2D on one of the pair.
                    if (float.Hypot(p.x - q.x, p.y - q.y) >= a.radius + b.radius)
                    {
                        a.touching.Remove(b);
                    }
                    else if (a.touching.Add(b))
                    {
                        a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send("OnTriggerEnter2D", b));
                    }
                }
            }
        }
    }
}
