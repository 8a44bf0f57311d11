// Stand-in for the Unity engine's assets, saves and services: Resources, PlayerPrefs (a JSON file
// in persistentDataPath), JsonUtility, Application, Debug, WWW (a GET through HttpClient), textures,
// sprites, audio and Animator. A plain replacement for the engine's, not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class TextAsset : Object
    {
        public string text;
        public override string ToString() => text;
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>The host registers a prefab under its Resources path; it leaves the scene.</summary>
        public static void Register(string path, GameObject prefab)
        {
            PlayerLoop.roots.Remove(prefab);
            prefab.name = Path.GetFileName(path);
            prefabs[path] = prefab;
        }

        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out var prefab)) return prefab;
            foreach (var extension in new[] { ".json", ".txt" })
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public static class PlayerPrefs
    {
        class Saved
        {
            public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Float { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
        }

        public static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.json");

        static Saved Read() => File.Exists(FilePath) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(FilePath)) : new Saved();

        static void Write(Action<Saved> change)
        {
            var saved = Read();
            change(saved);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
        }

        public static int GetInt(string key) => Read().Int.GetValueOrDefault(key);
        public static float GetFloat(string key) => Read().Float.GetValueOrDefault(key);
        public static string GetString(string key) => Read().String.GetValueOrDefault(key) ?? "";
        public static void SetInt(string key, int value) => Write(s => s.Int[key] = value);
        public static void SetFloat(string key, float value) => Write(s => s.Float[key] = value);
        public static void SetString(string key, string value) => Write(s => s.String[key] = value);
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath = Path.Combine(AppContext.BaseDirectory, "persistent");

        /// <summary>The device's save folder: beside the program unless the host sets another.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>A development build: the build's own configuration, unless a test sets it.</summary>
        public static bool isDebugBuild { get; set; } =
#if DEBUG
            true;
#else
            false;
#endif
    }

    public class WWW
    {
        public string text, error;
        public byte[] bytes;

        public WWW(string url)
        {
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                using var response = Task.Run(() => client.GetAsync(url)).Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                text = System.Text.Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public bool isDone => true;

        /// <summary>The downloaded PNG's size, read from its header; null when it is not a PNG.</summary>
        public Texture2D texture => bytes?.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G'
            ? new Texture2D(BigEndian(16), BigEndian(20))
            : null;

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        /// <summary>The triggers set and not reset; the stand-in plays no animation.</summary>
        public HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        internal override Component Clone()
        {
            var copy = (Animator)base.Clone();
            copy.triggers = new HashSet<string>(triggers);
            return copy;
        }
    }
}
