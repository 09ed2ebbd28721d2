// Stand-in for the Unity engine (UnityEngine), which cannot be had here: only the members that the
// project calls. Components live on game objects, SendMessage calls methods by name, assets are read
// from the Resources folder beside the program, and no window, sound or frame loop exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike UnityEngine.Object, this class has no == overload, so a null check sees only a true
    /// null reference, never a destroyed object.
    /// </summary>
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public void SendMessage(string methodName, object value = null)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        // Unity calls Awake on a component as soon as it is added.
        public T AddComponent<T>() where T : Component
        {
            // Unlike Unity, no OnEnable or Start follows Awake here, so Start runs only when sent
            // by SendMessage.
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                Call(component, methodName, value);
            }
        }

        private static void Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A name with no matching method is skipped silently, while Unity's SendMessage by
            // default logs an error that it has no receiver.
            if (method != null)
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string version
        {
            // Unity returns the version set in the player settings; this stub returns the program
            // assembly's version, cut to three parts.
            get { return typeof(Application).Assembly.GetName().Version.ToString(3); }
        }

        public static string persistentDataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "persistent"); }
        }
    }

    // A phone's screen: 1080 x 1920 pixels at 480 dpi.
    public static class Screen
    {
        public static float dpi
        {
            get { return 480; }
        }

        public static int height
        {
            get { return 1920; }
        }

        public static Rect safeArea
        {
            get { return new Rect(0, 0, 1080, height); }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is excluded, as in Unity's int overload
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public sealed class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public sealed class AudioClip : Object
    {
    }

    // Keeps what it is told to play; no sound is made.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Resources
    {
        // Resources/<path>.<any extension> in the program's folder, or null.
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
            {
                return null;
            }
            // Only a TextAsset gets the file's content; any other type comes back as an empty
            // instance, while Unity returns the imported asset itself.
            Object asset = typeof(T) == typeof(TextAsset) ? new TextAsset(File.ReadAllText(files[0])) : Activator.CreateInstance<T>();
            asset.name = Path.GetFileName(path);
            Debug.Log("Resources loaded " + path);
            return (T)asset;
        }
    }
}
