// Stand-in for the Unity engine: only what the scripts call, and a frame loop (Engine.Frame) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: the scene's objects and one frame of the loop.</summary>
    public static class Engine
    {
        public static List<GameObject> scene = new();
        static List<(MonoBehaviour m, IEnumerator e, float t)> routines = new();
        internal static List<GameObject> dying = new();

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var m in scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled).ToList())
            {
                if (!m.started)
                {
                    m.started = true;
                    m.Call("Start");
                }
                m.Call("Update");
            }
            routines.RemoveAll(r => !scene.Contains(r.m.gameObject));
            foreach (var r in routines.Where(r => Time.time >= r.t).ToList())
            {
                routines.Remove(r);
                Run(r.m, r.e);
            }
            dying.ForEach(Remove);
            dying.Clear();
        }

        static void Remove(GameObject g)
        {
            scene.Where(c => c.transform.parent == g.transform).ToList().ForEach(Remove);
            scene.Remove(g);
        }

        internal static void Run(MonoBehaviour m, IEnumerator e)
        {
            if (e.MoveNext())
            {
                // A yield of null fails at this cast, whereas Unity resumes such a coroutine on
                // the next frame.
                routines.Add((m, e, Time.time + ((WaitForSeconds)e.Current).seconds));
            }
        }
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Only the name and position are carried over and rotation is ignored; Unity clones every
        /// component.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => new(original.name) { transform = { position = position } };
        public static void Destroy(GameObject g) => Engine.dying.Add(g);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        public bool activeSelf = true;
        public Transform transform;
        public GameObject gameObject => this;
        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
            transform = AddComponent<Transform>();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>Calls the method, private ones too, on each script of a live object.</summary>
        public void SendMessage(string method)
        {
            if (Engine.scene.Contains(this))
            {
                components.OfType<MonoBehaviour>().ToList().ForEach(m => m.Call(method));
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    /// <summary>Positions are in world units; a parent does not carry its children.</summary>
    public class Transform : Component
    {
        public Vector3 position, localScale = new(1, 1, 1);
        public Transform parent;
        public Transform GetChild(int index) => Engine.scene.Select(g => g.transform).Where(t => t.parent == this).ElementAt(index);
        public void Translate(Vector3 v) => position = position + v;
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any first camera counts here; Unity returns only a camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        /// <summary>An 800x600 screen shows 10 world units in height around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 60, (p.y - 300) / 60, p.z);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the clip name instead of playing audio.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float muc = 1;
        public float fillAmount { get => muc; set => muc = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new();
        public bool pointerOverUI;
        /// <summary>
        /// The pointer id is ignored and the host's flag is returned, where Unity raycasts the
        /// interface.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
    }
}
