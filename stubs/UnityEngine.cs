// Stand-in for Unity's UnityEngine: only the members the plugin, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static implicit operator bool(Object value)
        {
            // Only null gives false here, while Unity also gives false for a destroyed object.
            return !ReferenceEquals(value, null);
        }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> live = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public Transform transform { get; }

        public static GameObject Find(string name)
        {
            return live.FindLast(gameObject => gameObject.name == name);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(component => component is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Enable();
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            // This only adds the child to the new parent's list, so an old parent keeps it too,
            // unlike Unity, which moves the child.
            parent.children.Add(this);
        }

        public Transform Find(string childName)
        {
            return children.Find(child => child.gameObject.name == childName);
        }
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static readonly List<IEnumerator> routines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        // Unity's frame loop, one frame a call.
        public static void RunFrame(float step)
        {
            Time.time += step;
            MonoBehaviour[] toStart = starting.ToArray();
            starting.Clear();
            foreach (MonoBehaviour behaviour in toStart)
            {
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                behaviour.Call("Update");
            }
            foreach (IEnumerator routine in routines.ToArray())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if ((wait == null || Time.time >= wait.until) && !routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
        }

        internal void Enable()
        {
            behaviours.Add(this);
            starting.Add(this);
            Call("Awake");
            Call("OnEnable");
        }

        private void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a writable field that RunFrame advances, while Unity's Time.time is read-only.
        /// </summary>
        public static float time;
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        public static float Range(float min, float max)
        {
            // This never returns max, unlike Unity's float Range, which includes it.
            return min + (float)source.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            // This raises sceneLoaded at once, inside the call, while Unity finishes the load and
            // raises the event in a later frame.
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}
