// Stand-in for the Unity engine's runtime services (PlayerPrefs, Application, Resources, Time, Input,
// Screen, Mathf, audio, animation, attributes, SceneManager). Not Unity's code: only the members the
// game and its host call, each doing that work for real.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Saved values, kept in the file Engine.PrefsPath between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static bool dirty;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(Engine.PrefsPath)) return values;
                foreach (KeyValuePair<string, string> pair in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PrefsPath)))
                {
                    string text = pair.Value.Substring(1);
                    values[pair.Key] = pair.Value[0] == 'i' ? int.Parse(text, CultureInfo.InvariantCulture)
                        : pair.Value[0] == 'f' ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            dirty = true;
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            dirty = true;
        }

        internal static void Save()
        {
            if (!dirty) return;
            dirty = false;
            Dictionary<string, string> saved = Values.ToDictionary(p => p.Key, p => p.Value is int i ? "i" + i.ToString(CultureInfo.InvariantCulture)
                : p.Value is float f ? "f" + f.ToString(CultureInfo.InvariantCulture) : "s" + p.Value);
            File.WriteAllText(Engine.PrefsPath, JsonSerializer.Serialize(saved));
        }
    }

    public enum SystemLanguage
    {
        English,
        Korean
    }

    public static class Application
    {
        /// <summary>Korean when the current UI culture is Korean, English otherwise.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }

        public static void OpenURL(string url)
        {
            Engine.Log("url " + url);
        }

        /// <summary>Sends OnApplicationQuit to every component, then the run ends.</summary>
        public static void Quit()
        {
            Engine.Quit();
        }
    }

    public static class Resources
    {
        /// <summary>The asset registered under that path; for a component type, that component of it.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!Engine.assets.TryGetValue(path, out Object asset)) return null;
            if (asset is T found) return found;
            return asset is GameObject go ? go.GetComponent<T>() : null;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        /// <summary>True during the frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Screen
    {
        public static float dpi { get { return 96f; } }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>The speaker: logs the clip's name.</summary>
        public void Play()
        {
            Engine.Log("sound " + (clip ? clip.name : ""));
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The clip this animator plays (set by the host, as a controller would).</summary>
        public AnimationClip clip;

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return clip ? new[] { new AnimatorClipInfo { clip = clip } } : new AnimatorClipInfo[0];
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every scene object goes and the scene at that index is built.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestScene(sceneBuildIndex);
        }
    }
}
