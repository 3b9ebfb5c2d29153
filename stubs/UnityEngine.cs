// A plain stand-in for the Unity engine, not the engine itself: only the members that the game's
// scripts and its start call, and a frame loop (Engine.Step) that the start drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { None, LeftArrow, RightArrow }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    /// <summary>Position follows the parent's (rotation and scale are left out).</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Awake runs at once, as for an object that is active when it is loaded.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray()) Engine.Call(component, methodName);
        }
    }

    /// <summary>The engine's frame loop, driven by the start.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>One frame: the key is down during it; each script starts once, then updates.</summary>
        public static void Step(float seconds, KeyCode key = KeyCode.None)
        {
            Input.key = key;
            Time.deltaTime = seconds * Time.timeScale;
            foreach (var o in objects.ToArray())
            {
                if (!o.activeSelf) continue;
                foreach (var component in o.components.ToArray())
                {
                    if (!component.started) Call(component, "Start");
                    component.started = true;
                    Call(component, "Update");
                }
            }
            Input.key = KeyCode.None;
        }

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
    }

    public static class Input
    {
        internal static KeyCode key;

        public static bool GetKeyDown(KeyCode code) => code == key;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Set by Quit; the process goes on, and the start's loop ends on it.</summary>
        public static bool quit;

        public static void Quit() => quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds scene index; set by the start, since scenes are not written as files.</summary>
        public static Action<int> build;

        /// <summary>Drops every object of the loaded scene, with its tweens, and builds the new one.</summary>
        public static void LoadScene(int index)
        {
            Engine.objects.Clear();
            build(index);
        }
    }
}
