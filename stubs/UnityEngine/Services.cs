// Stand-in for Unity's engine (not Unity itself): time, settings, input, the device, the phone's Android
// calls, textures and the web requests that src/ calls. The device and Android are not here: vibration,
// sound, opened addresses and started activities are printed as one line each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using SkiaSharp;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in a file under persistentDataPath, read at start and written on each change.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store = new Store();

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        internal static void Load() =>
            store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(store));
        }

        public static bool HasKey(string key) => store.ints.ContainsKey(key) || store.strings.ContainsKey(key);

        public static int GetInt(string key) => store.ints.TryGetValue(key, out int value) ? value : 0;

        public static string GetString(string key) => store.strings.TryGetValue(key, out string value) ? value : "";

        public static void SetInt(string key, int value)
        {
            store.strings.Remove(key);
            store.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            store.ints.Remove(key);
            store.strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.strings.Remove(key);
            Save();
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Gyroscope
    {
        public bool enabled;

        /// <summary>The phone held level on the forehead until the host says otherwise.</summary>
        public Quaternion attitude = new Quaternion(0.5f, 0.5f, 0.5f, 0.5f);
    }

    /// <summary>Touches, mouse and keys are given by the host and last one frame.</summary>
    public static class Input
    {
        public static Gyroscope gyro = new Gyroscope();
        static readonly List<Touch> touches = new List<Touch>();
        static bool mouse;
        static KeyCode? key;

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>
        /// Only button 0 can read true here, and only after a Tap; Unity reports each mouse button,
        /// while buttons 1 and 2 always give false in this stub.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse;

        public static bool GetKeyDown(KeyCode code) => key == code;

        public static void Tap(float x, float y)
        {
            touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
            mouse = true;
        }

        public static void Press(KeyCode code) => key = code;

        internal static void Reset()
        {
            touches.Clear();
            mouse = false;
            key = null;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A settable field that starts true; Unity's is a read-only property that reports whether
        /// the device has a gyroscope.
        /// </summary>
        public static bool supportsGyroscope = true;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, unlike Unity, which reports the size of the actual screen or
        /// window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static int sleepTimeout;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld.Vibrate");
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; }

        /// <summary>False: the stand-in plays the part of the phone.</summary>
        public static bool isEditor => false;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine($"AudioSource {gameObject.name}: Play");
    }

    /// <summary>Keeps the state's name; nothing moves.</summary>
    public class Animator : Behaviour
    {
        public string state;

        public void Play(string stateName) => state = stateName;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public enum TextureFormat { RGB24 }

    /// <summary>Decode and encode are SkiaSharp's; with no renderer, pixels read from the screen stay blank.</summary>
    public class Texture2D : Object
    {
        internal SKBitmap bitmap;

        public Texture2D(int width, int height) => bitmap = new SKBitmap(width, height);

        /// <summary>
        /// The format and mipChain are ignored here, unlike Unity, where they set the pixel layout
        /// and whether mipmaps are made.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
        {
        }

        public int width => bitmap.Width;
        public int height => bitmap.Height;

        public bool LoadImage(byte[] data)
        {
            SKBitmap decoded = SKBitmap.Decode(data);
            if (decoded == null)
                return false;
            bitmap = decoded;
            return true;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>
        /// Does nothing here; in Unity it uploads pixel changes to the graphics card.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG() => bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        /// <summary>
        /// The rect and pivot are ignored and the sprite keeps the whole texture, unlike Unity,
        /// which cuts the sprite from that rect around that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "", texture = texture };
    }

    /// <summary>There is no Android here: an object only records what is called on it.</summary>
    public class AndroidJavaObject
    {
        readonly string description;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) =>
            description = args.Length == 0 ? className : $"{className}({string.Join(", ", args)})";

        public void Call(string methodName, params object[] args)
        {
            calls.Add($"{methodName}({string.Join(", ", args)})");
            if (methodName == "startActivity")
                Console.WriteLine("startActivity " + args[0]);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add($"{methodName}({string.Join(", ", args)})");
            return Result<T>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(methodName, args);

        public T GetStatic<T>(string fieldName) => Result<T>(fieldName);

        static T Result<T>(string name, params object[] args) =>
            typeof(T) == typeof(string) ? (T)(object)name : (T)(object)new AndroidJavaObject(name, args);

        public override string ToString() => calls.Count == 0 ? description : $"{description} {{{string.Join(", ", calls)}}}";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    /// <summary>Newtonsoft.Json fills the public fields.</summary>
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>Reads a file:// or http(s):// address; done when it is made, so a yield on it waits a frame.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        public readonly byte[] bytes = new byte[0];
        public readonly string error;

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string text => Encoding.UTF8.GetString(bytes);
    }
}
