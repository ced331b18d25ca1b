// Stand-in for the Unity engine (not rebuilt): only the members that the store, the menu script, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Unity destroys the object, but this stub only deactivates a GameObject and ignores
        /// components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.SetActive(false);
        }

        /// <summary>
        /// This is empty here, whereas Unity keeps the object across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        private readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// This runs Awake and OnEnable but never Start, which Unity calls before the first frame.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            run(component, "Awake");
            if (activeSelf)
            {
                run(component, "OnEnable");
            }
            return component;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                activeSelf = value;
                SendMessage(value ? "OnEnable" : "OnDisable");
            }
        }

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components)
            {
                run(component, methodName);
            }
        }

        private static void run(MonoBehaviour component, string methodName)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// These are held in memory only, unlike Unity, which saves prefs to disk.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeFieldAttribute : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
