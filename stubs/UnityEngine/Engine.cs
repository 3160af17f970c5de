// Stand-in for the Unity engine's services and built-in components: time, keyboard, console, physics,
// text, animation, sound, resources and the application's folders. A missing sound or picture is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { None, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode a_key) { return s_down.Contains(a_key); }

        // The host's hook: the key is down for the next frame.
        public static void Press(KeyCode a_key) { s_pressed.Add(a_key); }

        internal static void NextFrame()
        {
            s_down = s_pressed;
            s_pressed = new HashSet<KeyCode>();
        }
    }

    public static class Debug
    {
        public static void Log(object a_message) { Console.WriteLine(a_message); }
        public static void LogError(object a_message) { Console.Error.WriteLine(a_message); }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class TextMesh : Component
    {
        public string text;
        public float characterSize = 1f;
    }

    public class Animator : Behaviour
    {
        public void Rebind() { }
    }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// Play and Stop only log the clip's name here, while Unity starts or halts the audio
        /// output.
        /// </summary>
        public void Play() { Debug.Log("Sound " + clip.name); }
        public void Stop() { Debug.Log("Sound stopped " + clip.name); }
    }

    public static class Resources
    {
        public static T Load<T>(string a_path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", a_path + ".txt");
            // Any type other than TextAsset comes back as a blank named asset even when no file
            // exists, unlike Unity, which returns null for a missing resource.
            T asset = new T();
            asset.name = Path.GetFileName(a_path);
            if (asset is TextAsset text)
            {
                if (!File.Exists(file))
                    return null;
                text.text = File.ReadAllText(file);
            }
            return asset;
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "InstantTennis"); }
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string a_tooltip) { }
    }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }
}
